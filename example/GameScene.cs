// The engine's part: what Unity's scene file holds (the objects the scripts look up, with their
// fields, and the prefabs they instantiate, with blank placeholder sprites), and the frames it runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class GameScene
{
    /// <summary>
    /// Build fills every one of these fields, so Play and Report read null unless Build has run
    /// first.
    /// </summary>
    public static GameObject orange, camera, fog, clearer, player, prefabs;
    public static DungeonGen dungeon;
    public static Buffs buffs;
    public static SkillsBox skills;
    /// <summary>
    /// Report lists the trees and clutter that still exist after play, so entries destroyed in the
    /// meantime are filtered out there.
    /// </summary>
    public static List<GameObject> trees, clutter;

    /// <summary>
    /// The order of steps matters. The camera is made first because orange's item list and the
    /// buffs refer to it. BuildDungeon must run before BuildBuffs and BuildSkills, since it creates
    /// the prefabs parent, the player and MainGameLoop that those two read.
    /// </summary>
    public static void Build(int seed = 0)
    {
        Engine.Reset(seed);
        // The camera is tagged MainCamera so that lookups by that tag find it.
        camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        var board = camera.AddComponent<SoundBoard>();
        board.sounder = camera;
        // There are seventeen clips and seventeen volumes, matched by index. Volume i is 0.5 +
        // i/40, so sound 0 gets 0.5 and sound 16 gets 0.9.
        board.sounds = Enumerable.Range(0, 17).Select(i => new AudioClip("sound " + i)).ToList();
        board.volume = Enumerable.Range(0, 17).Select(i => 0.5f + i / 40f).ToList();

        // Scripts reach this object with GameObject.Find("orange"), as BuffPage does, so its name
        // must stay. Many of the game's components are added to it in the build steps.
        orange = new GameObject("orange");
        orange.AddComponent<SpriteSwapControler>();
        var items = orange.AddComponent<SpecialItems>();
        // The three lists run in parallel with one entry each: the camera object, with chance 0.5
        // and a maxStuck of 1.
        items.items = new List<GameObject> { camera };
        items.chances = new List<float> { 0.5f };
        items.maxStuck = new List<int> { 1 };

        trees = new List<GameObject>();
        for (int i = 0; i < 2; i++)
        {
            // The two trees stand at x = -5 and -3, y = 3. Each starts on the summer sprite and
            // keeps the winter one as its SpriteSwaper's spritePref.
            var tree = Sprite("tree", "summer tree", new Vector3(-5 + 2 * i, 3));
            tree.AddComponent<SpriteSwaper>().spritePref = new Sprite("winter tree");
            trees.Add(tree);
        }

        // the clearing's box overlaps the bush, the rock and the chest; the far bush stands outside it
        clearer = Body("space clearer", "Untagged", new Vector3(20, 0), new Vector2(4, 4));
        // Its saveList holds "item", which is the chest's tag. The bushes and the rock carry other
        // tags.
        clearer.AddComponent<SpeaceClear>().saveList = new List<string> { "item" };
        clutter = new List<GameObject>
        {
            Body("bush", "bush", new Vector3(20, 0), new Vector2(1, 1)),
            Body("rock", "rock", new Vector3(21, 1), new Vector2(1, 1)),
            Body("chest", "item", new Vector3(19, -1), new Vector2(1, 1)),
            Body("far bush", "bush", new Vector3(30, 0), new Vector2(1, 1)),
        };

        // The fog starts fully transparent (alpha 0), with SlowlyApear at speed 0.5. Report prints
        // the alpha it has reached.
        fog = Sprite("fog", "fog", new Vector3(0, -3));
        fog.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        fog.AddComponent<SlowlyApear>().speed = 0.5f;

        BuildDungeon();
        BuildBuffs();
        BuildSkills();
    }

    /// <summary>
    /// The world position is taken as the parent's position plus the offset before parenting, so
    /// the child ends up at that offset from its parent.
    /// </summary>
    static GameObject Child(GameObject parent, string name, Vector3 offset)
    {
        var go = Sprite(name, name, parent.transform.position + offset);
        go.transform.parent = parent.transform;
        return go;
    }

    // a card with its lock mark (child 0), back, highlight (child 2), three texts and three symbols
    static SkillCard Card(string name, Vector3 position, bool unlocked, bool prepared)
    {
        // Card appends to skills.allMeshesOfBox, allSpritesOfBox and skillCards, so skills and
        // those lists must be set before any call.
        var go = Sprite(name, "card", position);
        go.tag = "skill";
        go.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        go.AddComponent<PleaceHolder>().pleace = position;
        // activeSkill copies prepared, so the three locked cards start inactive while the choose
        // box and the slots start active. The PleaceHolder and basePose both record the starting
        // position.
        var card = go.AddComponent<SkillCard>();
        (card.unlocked, card.prepared, card.activeSkill, card.eve, card.basePose) = (unlocked, prepared, prepared, new SingelEvent(), position);
        // Children are created in this order, which fixes their indices: the texts become children
        // 3 to 5 and the symbols 6 to 8.
        Child(go, "x", new Vector3());
        Child(go, "back", new Vector3());
        card.highlight = Child(go, "highlight", new Vector3());
        card.highlight.SetActive(false);
        // ToList runs the Select at once, so the three texts are created here, before the symbols.
        // They sit at x offsets -0.6, 0 and 0.6, 0.8 below the card.
        card.texts = Enumerable.Range(0, 3).Select(i =>
        {
            // Each text child also keeps the SpriteRenderer that Child gives it, and its new
            // MeshRenderer is registered with the box.
            var text = Child(go, "text", new Vector3(-0.6f + 0.6f * i, -0.8f)).AddComponent<TextMesh>();
            skills.allMeshesOfBox.Add(text.gameObject.AddComponent<MeshRenderer>());
            return text;
        }).ToList();
        // The symbols reuse the SpriteRenderer that Child adds. They sit 0.8 above the card at the
        // same three x offsets.
        card.symbols = Enumerable.Range(0, 3).Select(i => Child(go, "symbol", new Vector3(-0.6f + 0.6f * i, 0.8f)).GetComponent<SpriteRenderer>()).ToArray();
        // Only the card's own renderer joins allSpritesOfBox; the sprites of its children do not.
        skills.allSpritesOfBox.Add(go.GetComponent<SpriteRenderer>());
        skills.skillCards.Add(card);
        return card;
    }

    /// <summary>
    /// Builds a skill page whose description list holds one line: the name followed by "
    /// description".
    /// </summary>
    static SkillBookPage SkillPage(string name, bool active, bool veryRandom)
    {
        return new SkillBookPage { stringName = name, textDes = new List<string> { name + " description" }, color = new Color(1, 0.9f, 0.8f, 1), activeSkill = active, veryRandomOne = veryRandom };
    }

    /// <summary>
    /// This step reads MainGameLoop and the player's Death, both added by BuildDungeon, so it must
    /// run after it.
    /// </summary>
    static void BuildSkills()
    {
        orange.GetComponent<MainGameLoop>().camera = camera;
        camera.AddComponent<AudioSourcer>();
        camera.AddComponent<AudioSource>();
        player.AddComponent<PlayerActiveSkills>();
        // With lives set to 3 in BuildDungeon, Death.GetPercentOfLive starts at 100.
        player.GetComponent<Death>().maxLives = 3;

        skills = orange.AddComponent<SkillsBox>();
        // The box's own renderer is the first entry in allSpritesOfBox; the cards append theirs
        // after it.
        skills.skillsBox = Sprite("skills box", "box", new Vector3(0, -4));
        (skills.allSpritesOfBox, skills.allMeshesOfBox, skills.skillCards) = (new List<SpriteRenderer> { skills.skillsBox.GetComponent<SpriteRenderer>() }, new List<MeshRenderer>(), new List<SkillCard>());
        skills.iconPref = Prefab("skill icon", "icon");
        skills.iconPref.AddComponent<AddToSkillBox>();
        skills.lvlIconPref = Prefab("lvl icon", "lvl");
        skills.lvlIconPref.AddComponent<AddToSkillBox>();
        skills.lvlSprites = new List<Sprite> { new Sprite("lvl 1"), new Sprite("lvl 2"), new Sprite("lvl 3") };
        skills.controls = new ControlsSettings { textMoveC = "Vertical", textAcceptC = "Horizontal" };
        skills.skillsFrame = Sprite("skills frame", "frame", new Vector3(-6, -2));
        skills.skillsFrame.AddComponent<PleaceHolder>().pleace = skills.skillsFrame.transform.position;
        // Five HUD start positions are placed at x = -6, -3, 0, 3 and 6, on y = 8.
        skills.skillsHudStartPose = Enumerable.Range(0, 5).Select(i => new GameObject("hud slot") { transform = { position = new Vector3(-6 + 3 * i, 8) } }).ToList();
        skills.barText = new GameObject("bar text").AddComponent<TextMesh>();
        Body("sanity bar", "bar", new Vector3(8, 8), new Vector2(4, 1)).AddComponent<CollectableRef>().text = "sanity 50";

        // Three locked cards are placed on y = -3. Report lists only unlocked cards, so these
        // never show there.
        for (int i = 0; i < 3; i++) Card("card", new Vector3(-6 + 3 * i, -3), false, false);
        // The choose box stands at (3, -3) and starts unlocked and prepared.
        Card("choose box", new Vector3(3, -3), true, true).chooseBox = true;
        // Five slots run from x = -6 to 6 on y = -6, each given its index from 0 to 4.
        for (int i = 0; i < 5; i++) Card("slot", new Vector3(-6 + 3 * i, -6), true, true).index = i;

        var book = orange.AddComponent<PlayerSkills>();
        // Chaos is limited by number of uses (2), costs 10 stamina and has a cooldown of 3.
        var chaos = SkillPage("chaos", true, true);
        (chaos.condition, chaos.cost, chaos.costAmount, chaos.cooldown, chaos.numberOfUses) = (SkillsBox.Condition.numberOfUses, CollectableInfo.Name.stamina, 10, 3, 2);
        chaos.symbols = new List<Sprite> { new Sprite("uses"), new Sprite("stamina") };
        // pages, icons and levels line up by index, with entry 0 left empty. Strike is entry 1 at
        // level 1, heal is entry 2 at level 0, and chaos is entry 3 at level 1.
        book.pages = new List<SkillBookPage> { null, SkillPage("strike", true, false), SkillPage("heal", false, false), chaos };
        book.icons = new List<Sprite> { null, new Sprite("strike icon"), new Sprite("heal icon"), new Sprite("chaos icon") };
        book.levels = new List<int> { 0, 1, 0, 1 };
    }

    /// <summary>
    /// Makes a child of holder named after the buff, carrying a BuffPage whose sprites are named
    /// from the buff. For example, psychosis gets "psychosis icon" and "psychosis lit icon".
    /// </summary>
    static BuffPage Page(GameObject holder, Buffs.Name name, BuffPage.BuffType type, bool curse = false)
    {
        var page = new GameObject(name.ToString()).AddComponent<BuffPage>();
        page.transform.parent = holder.transform;
        (page.name, page.type, page.curse, page.nameS) = (name, type, curse, name.ToString());
        (page.sprite, page.spriteLight) = (new Sprite(name + " icon"), new Sprite(name + " lit icon"));
        return page;
    }

    /// <summary>
    /// The tutorial's events and texts are parallel five-entry lists. FistBuff_Buffs appears twice,
    /// paired with the first two texts.
    /// </summary>
    static void BuildBuffs()
    {
        // One statement adds the Tutorial to orange and also stores it in MainGameLoop.tutorial,
        // so MainGameLoop must already exist, as BuildDungeon ensures.
        var tutorial = orange.GetComponent<MainGameLoop>().tutorial = orange.AddComponent<Tutorial>();
        tutorial.events = new List<Tutorial.EventName> { Tutorial.EventName.FistBuff_Buffs, Tutorial.EventName.FistBuff_Buffs, Tutorial.EventName.NightStart, Tutorial.EventName.DayStart, Tutorial.EventName.OnPreparingSkill };
        tutorial.texts = new List<string> { "Buffs change you.", "Click a buff to read it.", "Night falls.", "Day breaks.", "A prepared skill costs twice." };
        orange.AddComponent<EventsHolder>();
        camera.AddComponent<CameraMovement>().defaultSize = 7;

        var holder = new GameObject("buffs holder");
        // Psychosis is a curse that blocks happy. Its one event mod pairs lvlFinish with -10
        // senity. In the line after the next, modsNames, modificators and modUpOrDown are parallel
        // one-entry lists: 0.5 on senity, with modUpOrDown false.
        var psychosis = Page(holder, Buffs.Name.psychosis, BuffPage.BuffType.negative, true);
        psychosis.blocks.Add(Buffs.Name.happy);
        psychosis.eventMods.Add(new BuffEventMod { eventName = PlayerNeeds.Event.lvlFinish, need = CollectableInfo.Name.senity, amount = -10 });
        (psychosis.modsNames, psychosis.modificators, psychosis.modUpOrDown) = (new List<CollectableInfo.Name> { CollectableInfo.Name.senity }, new List<float> { 0.5f }, new List<bool> { false });
        Page(holder, Buffs.Name.feerOfTheDark, BuffPage.BuffType.negative, true);
        Page(holder, Buffs.Name.likanotropizm, BuffPage.BuffType.negative);
        Page(holder, Buffs.Name.Tourette, BuffPage.BuffType.neutral, true);
        // The ghost is set to timed with duration 2, so by BuffPage.UpIt it is removed on the
        // second UpIt after Activate.
        var ghost = Page(holder, Buffs.Name.ghostFollower, BuffPage.BuffType.negative);
        (ghost.state, ghost.duration) = (BuffPage.BuffState.timed, 2);
        Page(holder, Buffs.Name.slowThinking, BuffPage.BuffType.negative);
        // Happy's only evoke is brave, which is also possitive, so Evoke(possitive) on happy's
        // page can only pick brave.
        Page(holder, Buffs.Name.happy, BuffPage.BuffType.possitive).evokes.Add(Buffs.Name.brave);
        Page(holder, Buffs.Name.brave, BuffPage.BuffType.possitive);

        buffs = orange.AddComponent<Buffs>();
        (buffs.buffs, buffs.sudobuffs, buffs.bodys, buffs.names) = (new List<Buffs.Name>(), new List<Buffs.Name>(), new List<GameObject>(), new List<Buffs.Name>());
        (buffs.nameString, buffs.sprites, buffs.spritesLight, buffs.events) = (new List<string>(), new List<Sprite>(), new List<Sprite>(), new List<SingelEvent.Name>());
        buffs.iconPref = Prefab("buff icon", "icon");
        buffs.iconPref.tag = "icon";
        buffs.iconPref.AddComponent<BoxCollider2D>();
        buffs.iconPref.AddComponent<BuffIcon>();
        buffs.frame = Sprite("buffs frame", "frame", new Vector3(-7, 3));
        buffs.frame.AddComponent<PleaceHolder>().pleace = buffs.frame.transform.position;
        (buffs.camera, buffs.hoverDuration, buffs.buffsHolder, buffs.buffToAdd) = (camera, 0.2f, holder, Buffs.Name.sheepsDeppresed);
        buffs.starPoseHolder = new GameObject("buffs start");
        // The buff icons' start holder is placed at (-8, 4).
        buffs.starPoseHolder.transform.position = new Vector3(-8, 4);
        buffs.prefGhostFollower = Prefab("ghost", "ghost");
    }

    // prefabs wait under an inactive object: the scene neither updates nor finds them
    static GameObject Prefab(string name, string sprite = null)
    {
        // A null sprite gives a bare object with no SpriteRenderer. Either way the object is
        // parented to prefabs, which BuildDungeon must have created first.
        var go = sprite == null ? new GameObject(name) : Sprite(name, sprite, new Vector3());
        go.transform.parent = prefabs.transform;
        return go;
    }

    /// <summary>
    /// A prefab that also carries DepthColoring; it is used for the square, door, tree and bush
    /// prefabs.
    /// </summary>
    static GameObject Colored(string name, string sprite)
    {
        var go = Prefab(name, sprite);
        go.AddComponent<DepthColoring>();
        return go;
    }

    /// <summary>
    /// One size range serves both sizeX and sizeY, and maze is on only when mazeSize is above 0.
    /// The glade (mazeSize 0) is therefore open, and the den (mazeSize 2) is a maze.
    /// </summary>
    static RoomPref RoomPref(string name, int chance, int min, int max, Vector2 monsters, Vector2 size, int mazeSize, GameObject monster)
    {
        // The range for the room's count is stored as minCount to maxCount, and the monster range
        // as monstersCount.
        var pref = Prefab(name).AddComponent<RoomPref>();
        (pref.chance, pref.minCount, pref.maxCount, pref.monstersCount) = (chance, min, max, monsters);
        (pref.sizeX, pref.sizeY, pref.maze, pref.mazeSize, pref.monsterPref) = (size, size, mazeSize > 0, mazeSize, monster);
        return pref;
    }

    static void BuildDungeon()
    {
        // The prefabs parent is created and switched off before any Prefab call, because Prefab
        // parents every prefab into it.
        prefabs = new GameObject("prefabs");
        prefabs.SetActive(false);
        var square = Colored("square", "grass");
        square.AddComponent<Square>();
        // The square's depth pack starts with the square's own DepthColoring, so room-distance
        // tinting reaches the square's sprite.
        square.AddComponent<DepthColoringPackHolder>().depths.Add(square.GetComponent<DepthColoring>());
        // The door becomes the square's child 0, which is the child Report's per-room object count
        // passes over.
        Colored("door", "door").transform.parent = square.transform;
        // This one monster prefab is shared by every room pref built below.
        var monster = Prefab("monster", "monster");

        player = new GameObject("player");
        player.AddComponent<SquareMovement>();
        // The four needs start at 50 and are indexed by CollectableInfo.Name, as PlayerNeeds reads
        // them.
        player.AddComponent<PlayerNeeds>().needs = new List<float> { 50, 50, 50, 50 };
        player.AddComponent<Death>().lives = 3;

        var loop = orange.AddComponent<MainGameLoop>();
        (loop.player, loop.squarePref, loop.treePref, loop.bushPref) = (player, square, Colored("tree", "tree"), Colored("bush", "bush"));
        loop.demoText = new GameObject("demo text").AddComponent<UnityEngine.UI.Text>();
        orange.AddComponent<MapHolder>();
        // The object named Text that holds Texts is the one BuffIcon and Report later find by that
        // name.
        var action = orange.AddComponent<Action>();
        (action.texts, action.wolvesCount) = (new GameObject("Text").AddComponent<Texts>(), 3);
        // The lists are parallel: wolves has chance 100 and is active, while sleep has chance 0
        // and is inactive.
        var events = orange.AddComponent<SpecialEventsInfo>();
        (events.actions, events.chances, events.actives) = (new List<Action.Name> { Action.Name.wolves, Action.Name.sleep }, new List<float> { 100, 0 }, new List<bool> { true, false });
        // The wolf prefab keeps the name "wolf" but lies under the inactive prefabs object, so
        // Report's activeInHierarchy check leaves it out.
        events.wolf = Prefab("wolf", "wolf");
        orange.AddComponent<Bosses>().bosses = new List<GameObject> { Prefab("wolf king"), Prefab("old ent") };

        var level = Prefab("level").AddComponent<DungeonPref>();
        // The room prefs match the two entries of roomChanceMod and roomMinMaxMod by index, and
        // all those mods are zero for the first level.
        level.roomsPrefs = new List<RoomPref>
        {
            RoomPref("glade", 60, 6, 12, new Vector2(0, 1), new Vector2(6, 9), 0, monster),
            RoomPref("den", 40, 4, 8, new Vector2(1, 2), new Vector2(7, 10), 2, monster),
        };
        (level.roomsCount, level.roomChanceMod, level.roomMinMaxMod) = (5, new List<int> { 0, 0 }, new List<Vector2> { Vector2.zero, Vector2.zero });
        var holder = new GameObject("dungeon prefs");
        // With ten levels growing by one, InfiniteRoomPrefs.Generate gives level n a roomsCount of
        // 5 + n, so the last level (n = 9) has 14.
        var levels = holder.AddComponent<InfiniteRoomPrefs>();
        (levels.firstLevel, levels.levels, levels.roomsGrowth) = (level, 10, 1);

        dungeon = new GameObject("dungeon").AddComponent<DungeonGen>();
        // This component must sit on the same object as DungeonGen, because it reads DungeonGen
        // through GetComponent. Action and Room also reach them through a room's parent.
        dungeon.gameObject.AddComponent<DungeonDepthColorignExec>();
        (dungeon.orange, dungeon.roomsPrefs, dungeon.dungeonPrefsHolder) = (orange, new List<GameObject> { Prefab("room") }, holder);
        dungeon.roomsPrefs[0].AddComponent<Room>();
        (dungeon.dungeonPrefs, dungeon.rooms, dungeon.timerDur) = (new List<DungeonPref>(), new List<GameObject>(), 0.5f);
        // The camp has chance 100 and a count of exactly one, with no monsters and a 6 to 6 size
        // range.
        dungeon.roomPrefCurrent = RoomPref("camp", 100, 1, 1, Vector2.zero, new Vector2(6, 6), 0, monster);
        dungeon.bossBar = new GameObject("boss bar");
        dungeon.lvlText = new GameObject("lvl text").AddComponent<UnityEngine.UI.Text>();
        dungeon.generatingText = new GameObject("generating text");
        dungeon.bossesManager = orange.GetComponent<Bosses>();
    }

    /// <summary>
    /// Creates a named object at the given position with a SpriteRenderer holding a new Sprite
    /// built from the given string.
    /// </summary>
    static GameObject Sprite(string name, string sprite, Vector3 position)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
        return go;
    }

    /// <summary>
    /// Creates an object with a tagged BoxCollider2D of the given size and no renderer.
    /// </summary>
    static GameObject Body(string name, string tag, Vector3 position, Vector2 size)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        go.AddComponent<BoxCollider2D>().size = size;
        return go;
    }

    // one line a frame: key names (G, H, J, Alpha1..Alpha4), `mouse X Y`, `down`, `up`, `Axis=value`;
    // `wait N` runs N frames with no input; `seed N` seeds Random
    public static void Play(params string[] lines)
    {
        // Each line is handled in turn, and every line except seed and wait becomes exactly one
        // frame.
        foreach (var line in lines)
        {
            // Empty entries are dropped, so repeated spaces are harmless and a blank line still
            // runs one frame with no input.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Seed and wait lines skip the frame at the end of the loop: seed uses no frame, and
            // wait N uses exactly N frames.
            if (words.Length == 2 && words[0] == "seed") { UnityEngine.Random.InitState(int.Parse(words[1])); continue; }
            if (words.Length == 2 && words[0] == "wait") { for (int i = 0; i < int.Parse(words[1]); i++) Engine.Frame(); continue; }
            // Any word not matched by the earlier cases and not containing '=' must be a KeyCode
            // name, or Enum.Parse throws. For example, Vertical=-1 sets that axis to -1.
            for (int i = 0; i < words.Length; i++)
            {
                // mouse consumes the next two words as X and Y through ++i. For example, "mouse
                // 100 200 down" sets the position and presses button 0 in the same frame.
                if (words[i] == "mouse") Input.mousePosition = new Vector3(float.Parse(words[++i]), float.Parse(words[++i]));
                else if (words[i] == "down") Input.buttonsDown.Add(0);
                else if (words[i] == "up") Input.buttonsUp.Add(0);
                else if (words[i].Contains('=')) Input.axes[words[i].Split('=')[0]] = float.Parse(words[i].Split('=')[1]);
                else Input.keysDown.Add(Enum.Parse<KeyCode>(words[i]));
            }
            // All the words of a line apply to one Engine.Frame, and Input.Clear is called before
            // the next line is read.
            Engine.Frame();
            Input.Clear();
        }
    }

    /// <summary>
    /// Writes one line per topic from the scene's current state. Checks such as Where(t =&gt; t)
    /// use UnityEngine.Object's bool conversion to skip destroyed objects.
    /// </summary>
    public static string Report()
    {
        var s = new StringBuilder();
        s.AppendLine($"time: {Time.time:0.0} s");
        // Each surviving tree is printed with the sprite it currently shows.
        s.AppendLine("trees: " + string.Join(", ", trees.Where(t => t).Select(t => t.GetComponent<SpriteRenderer>().sprite)));
        s.AppendLine("space clearer: " + (clearer ? "still clearing" : "gone"));
        s.AppendLine("left around the clearing: " + string.Join(", ", clutter.Where(o => o).Select(o => $"{o.name} ({o.tag})")));
        s.AppendLine($"fog: alpha {fog.GetComponent<SpriteRenderer>().color.a:0.##}");
        s.AppendLine($"level text: {dungeon.lvlText.text}; {(dungeon.generatingText.activeSelf ? "generating" : "generated")}; boss: {orange.GetComponent<Bosses>().boss}");
        // Only rooms still alive are listed. Their positions in this list are the room numbers
        // printed for neighbours and for the player's room, and a room not in the list prints as
        // -1.
        var rooms = dungeon.rooms.Where(r => r).Select(r => r.GetComponent<Room>()).ToList();
        foreach (var room in rooms)
        {
            // Cast flattens the two-dimensional squares array, and empty cells are dropped.
            var squares = room.squares.Cast<Square>().Where(q => q).ToList();
            // Takes children from index 1 on, passing over the door at child 0. It leaves out
            // inactive children and the gap floors that FillGap adds, then the rest are counted by
            // name.
            var on = squares.SelectMany(q => Enumerable.Range(1, q.transform.childCount - 1).Select(i => q.transform.GetChild(i).gameObject).Where(o => o.activeSelf && o.name != "gap"));
            // light is the red channel of the first square's tint, 1/(1 + steps from the room last
            // passed to UpdateDeapthColoring); for example, two steps gives 0.33. doors counts the
            // squares that have a neighbourRoom.
            s.AppendLine($"room {rooms.IndexOf(room)}: {room.DownLeftCorner}-{room.UpRightCorner}, light {room.depthPacks[0].depths[0].GetComponent<SpriteRenderer>().color.r:0.##}, " +
                $"neighbours {string.Join(" ", room.neighbours.Where(n => n).Select(n => rooms.IndexOf(n)))}, doors {squares.Count(q => q.neighbourRoom)}, " +
                string.Join(", ", on.GroupBy(o => o.name).Select(g => $"{g.Count()} {g.Key}")));
        }
        // Lists the positions of the live wolves only.
        var wolves = Engine.objects.Where(o => o.name == "wolf" && o.activeInHierarchy).Select(o => (Vector2)o.transform.position);
        s.AppendLine($"wolves: {string.Join(" ", wolves)}; events waiting: {string.Join(" ", orange.GetComponent<SpecialEventsInfo>().activeActions)}");
        // Each buff icon is printed with the first entry of its name list, its position and the
        // sprite it currently shows, lit or normal.
        s.AppendLine("buffs: " + string.Join(", ", buffs.bodys.Select(b => $"{b.GetComponent<BuffIcon>().name[0]} at {(Vector2)b.transform.position} ({b.GetComponent<SpriteRenderer>().sprite})")));
        s.AppendLine($"blocked: {string.Join(" ", buffs.blockedBuffs)}; time scale {Time.timeScale}; camera size {camera.GetComponent<Camera>().orthographicSize}");
        s.AppendLine("text box: " + string.Join(" / ", GameObject.Find("Text").GetComponent<Texts>().lines));
        s.AppendLine($"skills box: {(skills.skillsBox.activeSelf ? "open" : "closed")}; bar text: {skills.barText.text}");
        s.AppendLine("cards: " + string.Join(", ", skills.skillCards.Where(c => c.unlocked).Select(c => $"{c.skill}{(c.prepared ? " prepared" : "")}{(c.highlight.activeSelf ? " lit" : "")} at {(Vector2)c.transform.position}")));
        // Each HUD card is printed with its skill, its event's first text, its three texts, its
        // position and its x scale.
        s.AppendLine("hud: " + string.Join(", ", skills.hudCards.Where(c => c).Select(c => $"{c.skill} {c.eve.text[0]} ({string.Join(" ", c.texts.Select(t => t.text))}) at {(Vector2)c.transform.position} x{c.transform.localScale.x}")));
        // The AudioSource's played list is printed with each clip and the volume it was played at.
        s.AppendLine("sounds: " + string.Join(", ", camera.GetComponent<AudioSource>().played.Select(p => $"{p.clip} at {p.volume}")));
        var at = player.GetComponent<SquareMovement>().square;
        // Prints the position of the player's square, the index of that square's room, and the
        // four need values.
        s.AppendLine($"player: on {(Vector2)at.transform.position} in room {rooms.IndexOf(at.room)}; needs {string.Join(" ", player.GetComponent<PlayerNeeds>().needs)}");
        return s.ToString();
    }
}
