/*
 * Keeps one room's bounds, its grid of squares, the squares where doors may go, the rooms beside
 * it and the depth packs that tinting walks. MakeSquaresTable must size the grid before squares
 * are stored in it. MakeNeigbourReferences then links each square back to this room and collects
 * the doorable squares, and MoveDepthPacks gathers each square's pack.
 */
using System.Collections.Generic;
using UnityEngine;

public class Room : MonoBehaviour
{
    public enum State { beaten }
    public State state;
    public Vector2 UpRightCorner;
    public Vector2 DownLeftCorner;
    //[x, y] from the down left corner
    public Square[,] squares;
    //edge squares but corners
    public List<Square> Doorable = new List<Square>();
    public List<Room> neighbours = new List<Room>();
    public List<DepthColoringPackHolder> depthPacks = new List<DepthColoringPackHolder>();

    public void MakeSquaresTable(int x, int y)
    {
        squares = new Square[x, y];
    }

    public void AddNeighbour(Room room)
    {
        // A room already in the list is ignored, so neighbours never holds duplicates.
        if (!neighbours.Contains(room))
        {
            neighbours.Add(room);
        }
    }

    public Square GetRandomSquare()
    {
        List<Square> all = new List<Square>();
        foreach (Square square in squares)
        {
            if (square) { all.Add(square); }
        }
        // At least one non-empty square is required, since an empty list cannot be indexed.
        return all[Random.Range(0, all.Count)];
    }

    public Vector2 ReturnCenter()
    {
        return (DownLeftCorner + UpRightCorner) * 0.5f;
    }

    public void MakeNeigbourReferences()
    {
        // The room must be a child of the object that holds DungeonGen.
        DungeonGen gen = transform.parent.GetComponent<DungeonGen>();
        foreach (Square square in squares)
        {
            if (!square) { continue; }
            square.room = this;
            Vector2 pose = square.transform.position;
            if (IsItEdge(pose) && !gen.IsItCorner(this, pose))
            {
                Doorable.Add(square);
            }
        }
    }

    public bool IsItEdge(Vector2 pose)
    {
        // For example, with corners (0,0) and (5,5), the points (0,3) and (2,5) are edges while
        // (2,3) is not.
        return pose.x == DownLeftCorner.x || pose.x == UpRightCorner.x || pose.y == DownLeftCorner.y || pose.y == UpRightCorner.y;
    }

    public void MoveDepthPacks()
    {
        foreach (Square square in squares)
        {
            if (square) { depthPacks.Add(square.GetComponent<DepthColoringPackHolder>()); }
        }
    }
}
