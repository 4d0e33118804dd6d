using System.Collections.Generic;
using UnityEngine;

public class DungeonPref : MonoBehaviour
{
    //all room prefs of this dungeon
    public List<RoomPref> roomsPrefs;
    public MainGameLoop.GenType biom;
    //how many rooms are generated
    public int roomsCount;
    //rooms chosen for the next generation
    public List<RoomPref> roomsList;
    public int roomCount;
    //mods
    public Vector2 enemysCountMod;
    public List<int> roomChanceMod;
    public List<Vector2> roomMinMaxMod;

    //takes random room pref out of the list
    public RoomPref GetRoomPref()
    {
        // An empty list throws here.
        int index = Random.Range(0, roomsList.Count);
        RoomPref pref = roomsList[index];
        roomsList.RemoveAt(index);
        return pref;
    }

    //fill rooms list with required and optional rooms
    public void GenerateRoomsList()
    {
        roomsList = new List<RoomPref>();
        List<RoomPref> optionalRooms = new List<RoomPref>();
        for (int i = 0; i < roomsPrefs.Count; i++)
        {
            // Clone so the chance and monster mods below don't alter the prefab; required and
            // optional entries share this one clone.
            RoomPref pref = Instantiate(roomsPrefs[i], transform.position, Quaternion.identity);
            pref.chance += roomChanceMod[i];
            pref.monstersCount += enemysCountMod;

            //required rooms
            for (int j = 0; j < pref.minCount + roomMinMaxMod[i].x; j++)
            {
                roomsList.Add(pref);
            }
            //optional rooms
            for (int j = 0; j < pref.maxCount + roomMinMaxMod[i].y - pref.minCount - roomMinMaxMod[i].x; j++)
            {
                optionalRooms.Add(pref);
            }
        }

        int index = 0;
        // Required rooms are never trimmed, so the list can exceed roomsCount. Stops once no
        // optional room has a positive chance.
        while (roomsList.Count < roomsCount && optionalRooms.Exists(room => room.chance > 0))
        {
            index = Random.Range(0, optionalRooms.Count);
            // Chance is a percent: 30 passes 30 of 100 draws.
            if (Random.Range(0, 100) < optionalRooms[index].chance)
            {
                roomsList.Add(optionalRooms[index]);
                optionalRooms.RemoveAt(index);
            }
        }
    }
}
