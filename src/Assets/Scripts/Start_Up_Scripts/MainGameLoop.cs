using UnityEngine;

public class MainGameLoop : MonoBehaviour
{
    public enum GenType { forest }
    public enum Phase { room }
    public Phase phase;
    public GameObject player;
    public Tutorial tutorial;
    public GameObject camera;
    public UnityEngine.UI.Text demoText;
    //forest prefs
    public GameObject squarePref, treePref, bushPref;

    void Start()
    {
        //special events of the first room
        GetComponent<SpecialEventsInfo>().ActivatorsSet();
    }

    void Update()
    {
        //inventory key opens and closes the skills box
        if (Input.GetKeyDown(KeyCode.I))
        {
            SkillsBox box = GetComponent<SkillsBox>();
            box.Visible(!box.skillsBox.activeSelf);
        }
    }

    //squares of the room from its down left to its up right corner, trees on its edge, a maze of bushes inside
    public void GenerateRoomInside(GenType biom, Room room, bool maze, int mazeSize)
    {
        MapHolder map = GetComponent<MapHolder>();
        for (int x = (int)room.DownLeftCorner.x; x <= room.UpRightCorner.x; x++)
        {
            for (int y = (int)room.DownLeftCorner.y; y <= room.UpRightCorner.y; y++)
            {
                int i = x - (int)room.DownLeftCorner.x, j = y - (int)room.DownLeftCorner.y;
                Square square = Instantiate(squarePref, new Vector2(x, y), Quaternion.identity).GetComponent<Square>();
                square.transform.parent = room.transform;
                room.squares[i, j] = square;
                map.blocks[i, (int)room.UpRightCorner.y - y] = square.transform;

                bool edge = room.IsItEdge(new Vector2(x, y));
                if (edge || (maze && i % mazeSize == 0 && j % mazeSize == 0))
                {
                    square.objOnIt = Instantiate(edge ? treePref : bushPref, new Vector2(x, y), Quaternion.identity);
                    square.objOnIt.transform.parent = square.transform;
                    square.GetComponent<DepthColoringPackHolder>().depths.Add(square.objOnIt.GetComponent<DepthColoring>());
                }
            }
        }
    }
}
