/*
 * Tints the dungeon by distance from a chosen room. A breadth-first walk over Room.neighbours
 * counts the steps to each reachable room. A grey level from that count is then written to every
 * DepthColoring sprite in each room of the DungeonGen on this object.
 */
using System.Collections.Generic;
using UnityEngine;

public class DungeonDepthColorignExec : MonoBehaviour
{
    //darkens every room by its distance from the given one, over neighbours
    public void UpdateDeapthColoring(Room from)
    {
        // The dictionary doubles as the visited set, so each room gets its shortest step count
        // exactly once.
        Dictionary<Room, int> depths = new Dictionary<Room, int> { { from, 0 } };
        Queue<Room> queue = new Queue<Room>();
        queue.Enqueue(from);
        while (queue.Count > 0)
        {
            Room room = queue.Dequeue();
            foreach (Room neighbour in room.neighbours)
            {
                if (neighbour && !depths.ContainsKey(neighbour))
                {
                    depths[neighbour] = depths[room] + 1;
                    queue.Enqueue(neighbour);
                }
            }
        }
        foreach (GameObject roomObj in GetComponent<DungeonGen>().rooms)
        {
            Room room = roomObj.GetComponent<Room>();
            // Steps 0, 1 and 2 give light 1, 0.5 and 0.33, and rooms never reached go black.
            float light = depths.ContainsKey(room) ? 1f / (1 + depths[room]) : 0;
            foreach (DepthColoringPackHolder pack in room.depthPacks)
            {
                foreach (DepthColoring depth in pack.depths)
                {
                    if (depth) { depth.GetComponent<SpriteRenderer>().color = new Color(light, light, light, 1); }
                }
            }
        }
    }
}
