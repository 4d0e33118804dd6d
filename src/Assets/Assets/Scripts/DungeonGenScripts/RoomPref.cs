/*
 * Holds one room kind's chance, counts, size ranges and monster. GenerateInside drops a random
 * number of that monster onto random squares of a room.
 */
using UnityEngine;

public class RoomPref : MonoBehaviour
{
    public int chance;
    //min and max monsters in the room
    public Vector2 monstersCount;
    public int minCount;
    public int maxCount;
    //min and max size
    public Vector2 sizeX;
    public Vector2 sizeY;
    public bool maze;
    public int mazeSize;
    public GameObject monsterPref;

    public void GenerateInside(Room room)
    {
        // Integer Random.Range excludes its top value, hence the + 1: monstersCount (1, 2) gives 1
        // or 2.
        int count = Random.Range((int)monstersCount.x, (int)monstersCount.y + 1);
        for (int i = 0; i < count; i++)
        {
            room.GetRandomSquare().SpawnMonster(monsterPref);
        }
    }
}
