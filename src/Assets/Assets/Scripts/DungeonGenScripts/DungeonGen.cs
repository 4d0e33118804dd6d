/*
 * Builds a dungeon out of rectangular rooms. MakeRoom finds a free rectangle beside an existing
 * room and leaves its corners in newRoomDownLeft and newRoomUpRight. ConstructRoom then turns them
 * into a Room, fills its inside from the current RoomPref, and breaks doors into every room it
 * touches through DoorBreak, ReturnColliding and DoorSquare. On a level change DestroyDungeon
 * keeps one room and calls GenerateNextDungeon, which arms a timer so that Update adds one room
 * per tick via GenerateSlow until the level's roomsCount is reached. The rooms list, roomCounter,
 * currnetLvl and roomPrefCurrent are shared by all of these, so a pref must be drawn and MakeRoom
 * called before each ConstructRoom.
 */
using UnityEngine;
using System.Collections.Generic;

public class DungeonGen : MonoBehaviour
{
    /// <summary>
    /// Holder of the MainGameLoop, MapHolder and Action components that generation and level
    /// changes call into.
    /// </summary>
    public GameObject orange;

    //spawned prefabs
    //rooms prefs holder
    public List<GameObject> roomsPrefs;
    //dungeons prefs holder
    public GameObject dungeonPrefsHolder;
    /// <summary>
    /// Filled in Start from the children of dungeonPrefsHolder in child order and indexed by
    /// currnetLvl, so child i describes level i.
    /// </summary>
    public List<DungeonPref> dungeonPrefs;
    /// <summary>
    /// Pref drawn for the room being built; ConstructRoom reads its maze settings and calls its
    /// GenerateInside.
    /// </summary>
    public RoomPref roomPrefCurrent;
    //room gameobject
    public List<GameObject> rooms;
    //size of room
    public float size;
    //room settings for next room
    public Vector2 newRoomDownLeft;
    /// <summary>
    /// Output of MakeRoom together with newRoomDownLeft; ConstructRoom reads both right after.
    /// </summary>
    public Vector2 newRoomUpRight;

    /// <summary>
    /// Number of rooms built in the current generation run, and also the index in rooms of the room
    /// the next one grows from.
    /// </summary>
    int roomCounter = 0;
    public List<CreatureType.Type> WorldInsenityMonsters;
    public List<int> WorldInsenityComponents;
    /// <summary>
    /// Index into dungeonPrefs; it is raised by TrapPlayer and the Alpha1 key, not by
    /// GenerateNextDungeon.
    /// </summary>
    public int currnetLvl;
    /// <summary>
    /// True while Update is still adding rooms one at a time.
    /// </summary>
    public bool genereting;
    /// <summary>
    /// Time.time at which the next GenerateSlow step is due; timerDur is the gap between steps
    /// after the first 1.5 second delay.
    /// </summary>
    float timer;
    public float timerDur;
    SquareMovement player;
    public GameObject bossBar;

    //lvl text showing curren lvl
    public UnityEngine.UI.Text lvlText;

    //spawner generating behavior
    public SquareMonsterSpawnGenerator spawnerGen;
    //text when generating new dungeon
    public GameObject generatingText;
    //bosses manager
    public Bosses bossesManager;
    //sheeps
    public GameObject ghostSheep;
    public GameObject goldenSheep;
    public int goldenSheepChance;
    public int goldenSheepCounter;

    //is it demo?--flag
    bool demo = false;

    /// <summary>
    /// Sets up the first level: loads the level prefs, builds a fixed start room, clears its spawn
    /// square and marks it beaten. DestroyDungeon then starts timed generation of the level's
    /// rooms, and the player is placed on the spawn square.
    /// </summary>
    void Start()
    {
        //make first empty room
        currnetLvl = 0;
        // Needs a scene object named player with a SquareMovement; GenerateSlow later reads its
        // current square.
        player = GameObject.Find("player").GetComponent<SquareMovement>();
        genereting = false;
        //upadte room list
        dungeonPrefsHolder.GetComponent<InfiniteRoomPrefs>().Generate();
        // Generate is called first so that the children read here exist; each child's DungeonPref
        // is appended in order.
        for (int i = 0; i < dungeonPrefsHolder.transform.childCount; i++)
        {
            dungeonPrefs.Add(dungeonPrefsHolder.transform.GetChild(i).GetComponent<DungeonPref>());
        }

        // Corners (0,0) and (6,6) give a Room from (1,1) to (5,5) with a 6 by 6 square table.
        // ConstructRoom also reads roomPrefCurrent, so it must already be set here.
        ConstructRoom(new Vector2(0, 0), new Vector2(6, 6), MainGameLoop.GenType.forest, false);
        // Square [2,3] is the player's spawn point, so anything the interior generation placed on
        // it is removed.
        if (rooms[0].GetComponent<Room>().squares[0 + 2, 0 + 3].objOnIt)
        {
            Destroy(rooms[0].GetComponent<Room>().squares[0 + 2, 0 + 3].objOnIt);
        }
        rooms[0].GetComponent<Room>().state = Room.State.beaten;
        //generate next dungeon type
        dungeonPrefs[currnetLvl].GenerateRoomsList();

        // Leaves this room as the only one and ends in GenerateNextDungeon, so the level's other
        // rooms are added later by Update rather than here.
        DestroyDungeon(rooms[0].GetComponent<Room>());

        bossBar.SetActive(false);

        //spawn player in first room
        player.GetComponent<SquareMovement>().Pleace(rooms[0].GetComponent<Room>().squares[0 + 2, 0 + 3]);
    }

    //returns new created room
    public Room CreateNewRoom(Vector2 downLeftCorner, Vector2 upRightCorner)
    {

        // Always uses the first prefab in roomsPrefs and places it at the origin; the corners, not
        // the transform, define where the room lies.
        GameObject newRoom = Instantiate(roomsPrefs[0], Vector2.zero, Quaternion.identity);
        newRoom.GetComponent<Room>().UpRightCorner = upRightCorner;
        newRoom.GetComponent<Room>().DownLeftCorner = downLeftCorner;
        newRoom.transform.parent = gameObject.transform;
        // Table size is the inner span plus 2. ConstructRoom passes corners shrunk by 1, so outer
        // corners (0,0) and (6,6) give a room from (1,1) to (5,5) and a 5 - 1 + 2 = 6 by 6 table.
        newRoom.GetComponent<Room>().MakeSquaresTable((int)(upRightCorner.x - downLeftCorner.x + 2), (int)(upRightCorner.y - downLeftCorner.y + 2));

        return newRoom.GetComponent<Room>();
    }

    //make new room dimentions
    void MakeRoom(Vector2 roomSize, Vector2 DownLeftCorner, bool up, bool down, bool right, bool left, int roomStart)
    {
        // The outer loop runs once and ends at the break below; the result is left in
        // newRoomUpRight and newRoomDownLeft instead of being returned.
        while (true)
        {
            //list of all rooms
            List<Room> rms = new List<Room>();
            rms.Add(rooms[roomStart].GetComponent<Room>());

            //make new room
            Room NewRoom = new Room();
            // UpRightCorner holds only the size until the offset is added; this Room just carries
            // two corners and is never added to rooms.
            NewRoom.UpRightCorner = roomSize;
            NewRoom.DownLeftCorner = DownLeftCorner;

            //move room to a random pose on the segment
            Vector2 random = new Vector2((int)Random.Range(rms[0].DownLeftCorner.x + 2, rms[0].UpRightCorner.x - 2), (int)Random.Range(rms[0].DownLeftCorner.y + 2, rms[0].UpRightCorner.y - 2));
            NewRoom.UpRightCorner += random;
            NewRoom.DownLeftCorner = random;

            //direction options
            List<int> dirOpts = new List<int>();
            // At least one of the four flags must be true, since a direction is drawn from this
            // list on every overlap.
            if (up)
            {
                dirOpts.Add(0);
            }
            if (down)
            {
                dirOpts.Add(1);
            }
            if (right)
            {
                dirOpts.Add(2);
            }
            if (left)
            {
                dirOpts.Add(3);
            }

            List<int> dirsVisisted = new List<int>();

            bool noColide = true;
            // Repeats until the candidate overlaps no room in rooms; after each move the whole
            // list is scanned again, because the new spot can hit another room.
            while (true)
            {
                noColide = true;
                //check every room to make sure it doesnt overlap with any rooms
                foreach (var rm in rooms)
                {
                    Room checkRoom = rm.GetComponent<Room>();

                    //if room is inside any other room
                    if (NewRoom.UpRightCorner.x >= checkRoom.DownLeftCorner.x &&
                        NewRoom.UpRightCorner.y >= checkRoom.DownLeftCorner.y &&
                        NewRoom.DownLeftCorner.x <= checkRoom.UpRightCorner.x &&
                        NewRoom.DownLeftCorner.y <= checkRoom.UpRightCorner.y)
                    {
                        // The test above is inclusive, so rooms that merely touch also count as
                        // overlapping. A random allowed direction is recorded, and only its last
                        // entry is used.
                        dirsVisisted.Add(dirOpts[Random.Range(0, dirOpts.Count)]);

                        noColide = false;

                        //move back to it's origin point
                        NewRoom.UpRightCorner -= random;
                        // UpRightCorner is back to the bare size here, so each case only sets a
                        // new lower-left corner beside checkRoom with a 1-unit gap.
                        switch (dirsVisisted[dirsVisisted.Count - 1])
                        {
                            case 0://up
                                // Up: the bottom edge starts one above checkRoom's top, and x is
                                // drawn so the rooms share at least 2 units of width. With
                                // checkRoom (0,0)-(6,6) and size (10,12), x is in -8..4 and y is
                                // 7, so the room spans (x,7)-(x+10,19).
                                NewRoom.DownLeftCorner = new Vector2((int)Random.Range(checkRoom.DownLeftCorner.x - NewRoom.UpRightCorner.x + 2, checkRoom.UpRightCorner.x - 2), checkRoom.UpRightCorner.y + 1);
                                break;
                            case 1://down
                                // Down: the top edge ends one below checkRoom's bottom, with the
                                // same x rule. With bottom 0 and height 12, y is -13 and the top
                                // is -1.
                                NewRoom.DownLeftCorner = new Vector2((int)Random.Range(checkRoom.DownLeftCorner.x - NewRoom.UpRightCorner.x + 2, checkRoom.UpRightCorner.x - 2), checkRoom.DownLeftCorner.y - 1 - NewRoom.UpRightCorner.y);
                                break;

                            case 2://right
                                // Right: the left edge sits one past checkRoom's right edge, and y
                                // is drawn so the rooms share at least 2 units of height.
                                NewRoom.DownLeftCorner = new Vector2(checkRoom.UpRightCorner.x + 1, (int)Random.Range(checkRoom.DownLeftCorner.y - NewRoom.UpRightCorner.y + 2, checkRoom.UpRightCorner.y - 2));
                                break;

                            case 3://left
                                // Left: the right edge ends one before checkRoom's left edge, with
                                // the same y rule.
                                NewRoom.DownLeftCorner = new Vector2(checkRoom.DownLeftCorner.x - 1 - NewRoom.UpRightCorner.x, (int)Random.Range(checkRoom.DownLeftCorner.y - NewRoom.UpRightCorner.y + 2, checkRoom.UpRightCorner.y - 2));
                                break;
                        }

                        //apply new location
                        NewRoom.UpRightCorner += NewRoom.DownLeftCorner;
                        // Storing the new corner as random lets the next overlap subtract it and
                        // get the bare size back.
                        random = NewRoom.DownLeftCorner;
                        // Leaves the foreach so the scan restarts from the first room with the
                        // moved candidate.
                        break;
                    }
                }
                if (noColide)
                {
                    break;
                }
            }

            newRoomUpRight = NewRoom.UpRightCorner;
            newRoomDownLeft = NewRoom.DownLeftCorner;
            break;
        }
    }

    //first optional attempt after creating the room was unsucsesful in connecting new room
    void DoorBreak(Room randomRoom, Room roomNew, int dir)
    {
        Vector2 checkLoc = Vector2.zero;
        Square.Dir squareDir = Square.Dir.xM;

        // Maps dir (0 up, 1 down, 2 right, 3 left) to a unit step toward the side being searched.
        switch (dir)
        {
            case 0://up
                squareDir = Square.Dir.yP;
                checkLoc = new Vector2(0, 1);
                break;

            case 1://down
                squareDir = Square.Dir.yM;
                checkLoc = new Vector2(0, -1);
                break;

            case 2://right
                squareDir = Square.Dir.xP;
                checkLoc = new Vector2(1, 0);
                break;

            case 3://left
                squareDir = Square.Dir.xM;
                checkLoc = new Vector2(-1, 0);
                break;
        }
        // The step is doubled, so each search point lies 2 world units from a square of
        // randomRoom, and ReturnColliding looks for a doorable square of roomNew there.
        checkLoc *= 2;

        // Every doorable square of randomRoom that has a facing doorable square in roomNew becomes
        // a door pair, so one shared wall can get several doors.
        foreach (var item in randomRoom.Doorable)
        {
            // The Vector3 sum is narrowed to Vector2, dropping z.
            Square colSquare = ReturnColliding(roomNew, item.transform.position + (Vector3)checkLoc);
            if (colSquare)
            {
                roomNew.AddNeighbour(item.room);
                item.room.AddNeighbour(roomNew);
                //make door in both squares
                DoorSquare(item, colSquare, checkLoc);
                // The same pair seen from roomNew, with the direction flipped so that its sprite
                // moves toward randomRoom.
                DoorSquare(colSquare, item, checkLoc * (-1));
            }
        }
    }
    /// <summary>
    /// Makes square a door into colSquare's room. It moves and turns the square's first child
    /// toward the neighbour, links both squares' neighbourRoom, and hides objOnIt.
    /// </summary>
    void DoorSquare(Square square, Square colSquare, Vector2 dirSquare)
    {
        //if there is not door sprite on a square it should be placed there
        if ((Vector2)square.transform.GetChild(0).transform.position == (Vector2)square.transform.position)
        {
            // Moves the child only while it still sits on the square's center, so a second call
            // for the same square does not push it further.
            square.transform.GetChild(0).transform.position += (Vector3)dirSquare;
        }

        //if there is depth coloring
        if (square.transform.GetChild(0).GetComponent<DepthColoring>())
        {
            // Registers the child's DepthColoring with the square's pack holder; the square must
            // then have a DepthColoringPackHolder.
            square.GetComponent<DepthColoringPackHolder>().depths.Add(square.transform.GetChild(0).GetComponent<DepthColoring>());
        }

        //rotation
        if (dirSquare.x < 0)
        {
            // Random.Range(0, 2) gives 0 or 1, so the sprite is flipped by 0 or 180 degrees at
            // random. Left faces y 180, right y 0, down z -90 and up z 90.
            square.transform.GetChild(0).transform.rotation = Quaternion.Euler(Random.Range(0, 2) * 180, 180, 0);
        }
        else if (dirSquare.x > 0)
        {
            square.transform.GetChild(0).transform.rotation = Quaternion.Euler(Random.Range(0, 2) * 180, 0, 0);
        }
        else if (dirSquare.y < 0)
        {
            square.transform.GetChild(0).transform.rotation = Quaternion.Euler(0, Random.Range(0, 2) * 180, -90);
        }
        else if (dirSquare.y > 0)
        {
            square.transform.GetChild(0).transform.rotation = Quaternion.Euler(0, Random.Range(0, 2) * 180, 90);
        }

        //set door
        square.neighbourRoom = colSquare.room;
        colSquare.neighbourRoom = square.room;
        square.type = Square.Type.door;
        square.FillGap(colSquare.GetComponent<Square>());
        // objOnIt must be non-null here; the object on a door square is hidden rather than
        // destroyed.
        square.objOnIt.SetActive(false);
    }

    //checks if the point is a corner of a room
    public bool IsItCorner(Room room, Vector2 pose)
    {
        // Exact float comparison, so pose must match one of the four corners exactly, including
        // the two mixed ones.
        return pose == room.UpRightCorner || pose == room.DownLeftCorner || (pose.x == room.UpRightCorner.x && pose.y == room.DownLeftCorner.y) || (pose.x == room.DownLeftCorner.x && pose.y == room.UpRightCorner.y);
    }
    //returns first square that collides into main one
    public Square ReturnColliding(Room room, Vector2 pose)
    {
        // Returns the first doorable square whose center lies strictly within half a unit of pose
        // on both axes, or null if there is none.
        for (int i = 0; i < room.Doorable.Count; i++)
        {
            if (room.Doorable[i].transform.position.x + 0.5f > pose.x)
            {
                if (room.Doorable[i].transform.position.x - 0.5f < pose.x)
                {
                    if (room.Doorable[i].transform.position.y + 0.5f > pose.y)
                    {
                        if (room.Doorable[i].transform.position.y - 0.5f < pose.y)
                        {
                            return room.Doorable[i];
                        }
                    }
                }
            }
        }
        return null;
    }

    //choose demensions based on dungeon pref
    //lvl beated
    public void GenerateNextDungeon()
    {
        // In demo mode, past level index 2 the player is hit 20 times and no new level is
        // generated.
        if (demo && currnetLvl > 2)
        {
            for (int i = 0; i < 20; i++)
            {
                player.GetComponent<Death>().DemagePlayer();
            }
            orange.GetComponent<MainGameLoop>().demoText.text = "END OF DEMO";
            return;
        }

        // Reports the finished level to PlayerNeeds before generation starts.
        orange.GetComponent<MainGameLoop>().player.GetComponent<PlayerNeeds>().EventHandler(PlayerNeeds.Event.lvlFinish);
        genereting = true;
        generatingText.active = true;
        roomCounter = 0;
        // The first room is added 1.5 seconds from now; later ones follow every timerDur seconds,
        // as set in Update.
        timer = Time.time + 1.5f;
        // Refills the level's RoomPref pool that GenerateSlow draws from.
        dungeonPrefs[currnetLvl].GenerateRoomsList();
    }




    void Update()
    {
        // G reruns the whole setup.
        if (Input.GetKeyDown(KeyCode.G))
        {
            Start();
        }

        //dungeon geningeration sequance on lvl change
        if (genereting && timer < Time.time)
        {
            // The timer is pushed before the step runs, so each step waits timerDur after the
            // previous one.
            timer = Time.time + timerDur;
            // GenerateSlow returns false once roomCounter reaches roomsCount, which ends
            // generation and hides the text.
            if (!GenerateSlow(Direction.right, dungeonPrefs[currnetLvl].roomsCount))
            {
                genereting = false;
                generatingText.active = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            // Alpha1 advances the level and builds 10 rooms in one frame.
            currnetLvl++;
            dungeonPrefs[currnetLvl].GenerateRoomsList();
            GenerateDoungeon(Direction.right, 10);
        }
        //makes traped room
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            // Alpha2 adds a room of size 5..29 on each axis. It grows from rooms[0], is moved only
            // downward on overlap, and uses the last drawn roomPrefCurrent.
            MakeRoom(new Vector2(Random.Range(5, 30), Random.Range(5, 30)), rooms[0].GetComponent<Room>().ReturnCenter(), false, true, false, false, 0);
            ConstructRoom(newRoomDownLeft, newRoomUpRight, MainGameLoop.GenType.forest, true);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            GenerateDoungeon(Direction.right, 5);
        }
        // Alpha4 does the same as Alpha2 but moves the room only leftward, from a size drawn the
        // same way.
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            MakeRoom(new Vector2(Random.Range(5, 30), Random.Range(5, 30)), new Vector2(0, 0), false, false, false, true, 0);
            ConstructRoom(newRoomDownLeft, newRoomUpRight, MainGameLoop.GenType.forest, true);
        }
    }

    public enum Direction
    {
        up, down, right, left
    }


    //generating from one room
    bool GenerateSlow(Direction dir, int roomCount)
    {
        // Builds at most one room per call and returns true while rooms remain. After
        // DestroyDungeon leaves one room, rooms[roomCounter] is the room built in the previous
        // step, so rooms chain outward from the start room.
        if (roomCounter < roomCount)
        {
            // GetRoomPref removes the pref from the pool, so roomsList must hold at least
            // roomCount prefs.
            roomPrefCurrent = dungeonPrefs[currnetLvl].GetRoomPref();
            switch (dir)
            {
                case Direction.up:
                    // Up, down and left use fixed sizes from 10 to 19, because the int
                    // Random.Range excludes its maximum, and allow moves in that one direction
                    // only.
                    MakeRoom(new Vector2(Random.Range(10, 20), Random.Range(10, 20)), new Vector2(0, 0), true, false, false, false, roomCounter);
                    break;

                case Direction.down:
                    MakeRoom(new Vector2(Random.Range(10, 20), Random.Range(10, 20)), new Vector2(0, 0), false, true, false, false, roomCounter);
                    break;

                case Direction.right:
                    // Right allows up, down and right moves on overlap, but never left; the size
                    // is drawn from the pref's sizeX and sizeY ranges and truncated.
                    MakeRoom(new Vector2((int)Random.Range(roomPrefCurrent.sizeX.x, roomPrefCurrent.sizeX.y), (int)Random.Range(roomPrefCurrent.sizeY.x, roomPrefCurrent.sizeY.y)), rooms[0].GetComponent<Room>().DownLeftCorner, true, true, true, false, roomCounter);

                    break;

                case Direction.left:
                    MakeRoom(new Vector2(Random.Range(10, 20), Random.Range(10, 20)), new Vector2(0, 0), false, false, false, true, roomCounter);
                    break;
                default:
                    break;
            }
            ConstructRoom(newRoomDownLeft, newRoomUpRight, MainGameLoop.GenType.forest, true);
        }
        else
        {
            // Depth coloring is refreshed from the player's current room after each room and once
            // more when generation ends.
            GetComponent<DungeonDepthColorignExec>().UpdateDeapthColoring(player.square.room);
            return false;
        }
        //update deapth coloring at the end of generation
        GetComponent<DungeonDepthColorignExec>().UpdateDeapthColoring(player.square.room);
        roomCounter++;
        return true;
    }


    //generate doungeon
    public void GenerateDoungeon(Direction dir, int roomCount)
    {
        // Same steps as GenerateSlow, done in one frame; the counter is reset so that the anchor
        // index starts at rooms[0].
        roomCounter = 0;

        while (roomCounter < roomCount)
        {
            roomPrefCurrent = dungeonPrefs[currnetLvl].GetRoomPref();
            switch (dir)
            {
                case Direction.up:
                    MakeRoom(new Vector2(Random.Range(10, 20), Random.Range(10, 20)), new Vector2(0, 0), true, false, false, false, roomCounter);
                    break;

                case Direction.down:
                    MakeRoom(new Vector2(Random.Range(10, 20), Random.Range(10, 20)), new Vector2(0, 0), false, true, false, false, roomCounter);
                    break;

                case Direction.right:
                    MakeRoom(new Vector2((int)Random.Range(roomPrefCurrent.sizeX.x, roomPrefCurrent.sizeX.y), (int)Random.Range(roomPrefCurrent.sizeY.x, roomPrefCurrent.sizeY.y)), rooms[0].GetComponent<Room>().DownLeftCorner, true, true, true, false, roomCounter);

                    break;

                case Direction.left:
                    MakeRoom(new Vector2(Random.Range(10, 20), Random.Range(10, 20)), new Vector2(0, 0), false, false, false, true, roomCounter);
                    break;
                default:
                    break;
            }
            ConstructRoom(newRoomDownLeft, newRoomUpRight, MainGameLoop.GenType.forest, true);
            roomCounter++;
        }
        // Here coloring starts from rooms[0] rather than from the player's room.
        GetComponent<DungeonDepthColorignExec>().UpdateDeapthColoring(rooms[0].GetComponent<Room>());
    }

    //create new room based on extracted datas
    public void ConstructRoom(Vector2 DownleftCorner, Vector2 UpRightCorner,MainGameLoop.GenType type, bool maze)
    {
        //make new room
        Room roomNew = CreateNewRoom(DownleftCorner + new Vector2(1, 1), UpRightCorner - new Vector2(1, 1));

        // The room's corners are shrunk by 1 on each side. The map reset gets the inner top-left
        // corner doubled plus the inner size, so outer (0,0)-(6,6) gives (2,10) and (4,4). The
        // interior then uses the level's biome and roomPrefCurrent's maze settings.
        orange.GetComponent<MapHolder>().ResetMap(new Vector2(DownleftCorner.x + 1, UpRightCorner.y - 1) * 2, new Vector2(UpRightCorner.x - 1, UpRightCorner.y - 1) - new Vector2(DownleftCorner.x + 1, DownleftCorner.y + 1));
        //check weather to make maze inside
        orange.GetComponent<MainGameLoop>().GenerateRoomInside(dungeonPrefs[currnetLvl].biom, roomNew, roomPrefCurrent.maze, roomPrefCurrent.mazeSize);
        
        //make square - room references 
        roomNew.MakeNeigbourReferences();

        //make room structure
        roomPrefCurrent.GenerateInside(roomNew);

        //move depth coloring packs
        //all squares in the room
        roomNew.MoveDepthPacks();

        //make connection with all rooms
        foreach (var item in rooms)
        {
            // Tries all four directions against every existing room before roomNew is added to
            // rooms, so a room is never paired with itself.
            for (int i = 0; i < 4; i++)
            {
                DoorBreak(item.GetComponent<Room>(), roomNew, i);
            }
        }

        // Added last, so later MakeRoom overlap checks and door searches include it.
        rooms.Add(roomNew.gameObject);
    }
    //deletes jacent rooms 
    // giving the player chanve to "randomly go next"
    public void TrapPlayer(Room expectionRoom)
    {
        // Advances the level and strips the given room of all neighbours. Destroy takes effect at
        // the end of the frame, so each reference can still be removed from rooms.
        currnetLvl++;
        for (int i = 0; i < expectionRoom.neighbours.Count; i++)
        {
            // Live neighbours are destroyed and removed, with i stepped back after each RemoveAt;
            // null entries are skipped here and dropped by Clear.
            if (expectionRoom.neighbours[i])
            {
                Destroy(expectionRoom.neighbours[i].gameObject);
                rooms.Remove(expectionRoom.neighbours[i].gameObject);
                expectionRoom.neighbours.RemoveAt(i);
                i--;
            }
        }
        expectionRoom.neighbours.Clear();

        //update deapth coloring
        orange.GetComponent<Action>().SetTimerAction(Action.Name.updateDepthColoring, 0.5f);
    }

    //removes missing rooms from the list
    public void CleanRoomList()
    {
        // Destroyed Unity objects test false, so they are dropped; i-- keeps the entry after each
        // removal from being skipped.
        for (int i = 0; i < rooms.Count; i++)
        {
            if (!rooms[i])
            {
                rooms.RemoveAt(i);
                i--;
            }
        }
    }


    ///OTHER
    //momentary death of a dungeon - after changing lvl
    public void DestroyDungeon(Room expection)
    {
        //ustaw boss bara
        bossesManager.ChoseNewBoss();
        // The label shows currnetLvl + 1 padded to width 2, so index 2 gives "Lvl 3" and 11 gives
        // "Lvl12". It is not updated when only one room exists, as at Start.
        if (rooms.Count > 1)
        {
            lvlText.text = "Lvl" + (currnetLvl + 1 < 10 ? " " : "") + (currnetLvl + 1);
        }

        for (int i = 0; i < rooms.Count; i++)
        {
            // Keeps the exception room and any entries already destroyed; the Destroy calls take
            // effect at the end of the frame.
            if (rooms[i] && rooms[i].GetComponent<Room>() != expection)
            {
                Destroy(rooms[i]);
                rooms.RemoveAt(i);
                i--;
            }
        }
        //End of the dungeon generating
        GenerateNextDungeon();
    }

    //Destry random room
    public void DestroyDungeonRoom(Room expection)
    {
        // Picks any index, so nothing is removed when the pick is the exception room; rooms must
        // not be empty.
        Room rm = rooms[Random.Range(0, rooms.Count)].GetComponent<Room>();
        if (rm && rm != expection)
        {
            Destroy(rm.gameObject);
            rooms.Remove(rm.gameObject);
        }
    }
}
