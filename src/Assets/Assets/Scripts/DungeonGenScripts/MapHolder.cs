using UnityEngine;

//map of the last room built, its blocks indexed from the top left corner
public class MapHolder : MonoBehaviour
{
    public Vector2 mapSize;
    public Transform[,] blocks;

    public void ResetMap(Vector2 corner, Vector2 size)
    {
        mapSize = size;
        blocks = new Transform[(int)size.x + 1, (int)size.y + 1];
    }

    public Transform GetBlockOfIndex(int x, int y)
    {
        return blocks[x, y];
    }
}
