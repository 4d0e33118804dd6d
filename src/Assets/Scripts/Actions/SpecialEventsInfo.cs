/*
 * Rolls which configured special actions will happen, then hands them one at a time to the Action
 * component from Update. That happens only in the room phase, after a random delay, and while no
 * text input is pending. It also keeps per-action on/off flags and spawns wolf prefabs at random
 * maze blocks found through MapHolder.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialEventsInfo : MonoBehaviour {
    /// <summary>
    /// actions, chances and actives are read by the same index, so they must have equal lengths.
    /// </summary>
    public List<Action.Name> actions = new List<Action.Name>();
    public List<float> chances = new List<float>();
    public float nextActionTimer;
    public List<bool> actives = new List<bool>();
    public List<Action.Name> activeActions = new List<Action.Name>();
    public GameObject wolf;

    private MapHolder maze;
    public bool lostInWoods;


    public void ActivatorsSet ()
    {
        activeActions.Clear();
        for (int i = 0; i < actions.Count; i++)
        {
            // Random.Range with int bounds returns 0 to 99, so a chance of 30 passes on 30 of the
            // 100 values and a chance of 100 or more always passes.
            if (Random.Range(0, 100) < chances[i]) 
            {
                activeActions.Add(actions[i]);
            }
        }
        // The first queued action can fire 1 to 15 seconds from now; the timer is not reset
        // afterwards, so later actions follow as soon as the other conditions allow.
        nextActionTimer = Time.time + Random.Range(1f, 15f);
    }
    public void ActivateSpecial ()
    {
        if (activeActions.Count > 0)
        {
            gameObject.GetComponent<Action>().Init(activeActions[0]);
            // Actions leave in the order they were rolled, first in first out.
            activeActions.RemoveAt(0);
        }
    }

    public void SetActiveEvent (Action.Name name, bool active)
    {
        for (int i = 0; i < actions.Count; i++) { if (actions[i] == name) { actives[i] = active; } }
    }
    public bool IsActive (Action.Name name)
    {
        for (int i = 0; i < actions.Count; i++) { if (actions[i] == name) { return actives[i]; } }
        return false;
    }

    public void SpawnWolfsNum (int num)
    {
        for (int i = 0; i < num; i++)
        {
            SpawnWolf();
        }
    }
    void SpawnWolf ()
    {
        int x = (int)Random.Range (0, maze.mapSize.x);
        int y = (int)Random.Range(0, maze.mapSize.y - 3);
        Instantiate(wolf, maze.GetBlockOfIndex(x, y).position,Quaternion.identity);
    }



    
    void Start ()
    {
        maze = gameObject.GetComponent<MapHolder>();
    }

    void Update ()
    {

        if (activeActions.Count > 0 && gameObject.GetComponent<MainGameLoop>().phase == MainGameLoop.Phase.room && nextActionTimer < Time.time && gameObject.GetComponent<Action>().texts.state == Action.Input.none)
        {
            ActivateSpecial();
        }
    }




}
