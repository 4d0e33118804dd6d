/*
 * Generate clones firstLevel once per level under this object. Clone lvl gains lvl * roomsGrowth
 * rooms, (lvl, lvl) on enemysCountMod, and lvl * roomsGrowth on the y of each roomMinMaxMod.
 */
using UnityEngine;

//makes a dungeon pref for every level, each bigger than the one before
public class InfiniteRoomPrefs : MonoBehaviour
{
    public DungeonPref firstLevel;
    public int levels;
    public int roomsGrowth;

    public void Generate()
    {
        for (int lvl = 0; lvl < levels; lvl++)
        {
            // Clone 0 matches firstLevel. With roomsGrowth 1, clone 3 has three more rooms.
            DungeonPref pref = Instantiate(firstLevel, transform.position, Quaternion.identity);
            pref.transform.parent = transform;
            pref.roomsCount += lvl * roomsGrowth;
            pref.enemysCountMod += new Vector2(lvl, lvl);
            for (int i = 0; i < pref.roomMinMaxMod.Count; i++)
            {
                pref.roomMinMaxMod[i] += new Vector2(0, lvl * roomsGrowth);
            }
        }
    }
}
