/*
 * Runs named actions either at once through Init or after a delay through a queue that Update
 * drains. sleep adds 100 stamina, updateDepthColoring retints from the player's room, and wolves
 * spawns wolvesCount wolves. MainGameLoop and SpecialEventsInfo must be on the same object.
 */
using System.Collections.Generic;
using UnityEngine;

public class Action : MonoBehaviour
{
    public enum Name { sleep, updateDepthColoring, wolves }
    public enum Input { none }
    public Texts texts;
    /// <summary>
    /// Pairs each action with the Time.time at which it becomes due.
    /// </summary>
    public List<(Action.Name name, float time)> actionsQueaue = new List<(Action.Name name, float time)>();
    public int wolvesCount;

    public void Init(Action.Name name)
    {
        switch (name)
        {
            case Name.sleep:
                //sleep restores stamina
                GetComponent<MainGameLoop>().player.GetComponent<PlayerNeeds>().Add(CollectableInfo.Name.stamina, 100);
                break;
            case Name.updateDepthColoring:
                Room room = GetComponent<MainGameLoop>().player.GetComponent<SquareMovement>().square.room;
                // The room's parent must carry DungeonDepthColorignExec.
                room.transform.parent.GetComponent<DungeonDepthColorignExec>().UpdateDeapthColoring(room);
                break;
            case Name.wolves:
                GetComponent<SpecialEventsInfo>().SpawnWolfsNum(wolvesCount);
                break;
        }
    }

    //runs the action after the delay
    public void SetTimerAction(Action.Name name, float delay)
    {
        actionsQueaue.Add((name, Time.time + delay));
    }

    void Update()
    {
        // Only the first entry is checked, so actions run in the order they were queued, at most
        // one per frame. A later entry waits behind an earlier one even if it is already due.
        if (actionsQueaue.Count > 0 && actionsQueaue[0].time < Time.time)
        {
            Init(actionsQueaue[0].name);
            actionsQueaue.RemoveAt(0);
        }
    }
}
