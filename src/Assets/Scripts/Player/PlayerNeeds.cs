/*
 * Holds the player's needs indexed by CollectableInfo.Name and changes them through Add, which
 * scales gains by upMods and losses by downMods. EventHandler applies every event mod whose event
 * matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerNeeds : MonoBehaviour
{
    public enum Event { lvlFinish }
    //by CollectableInfo.Name
    public List<float> needs;
    //how much faster each need rises and falls
    public List<float> upMods = new List<float> { 0, 0, 0, 0 };
    public List<float> downMods = new List<float> { 0, 0, 0, 0 };
    public List<BuffEventMod> eventMods = new List<BuffEventMod>();

    public void Add(CollectableInfo.Name need, int amount)
    {
        // For example, upMods 0.5 turns +10 into +15, and downMods 0.5 turns -10 into -15.
        needs[(int)need] += amount * (1 + (amount > 0 ? upMods : downMods)[(int)need]);
    }

    /// <summary>
    /// remove subtracts the same value, undoing an earlier add.
    /// </summary>
    public void AddModyficator(CollectableInfo.Name need, float value, bool up, bool remove)
    {
        (up ? upMods : downMods)[(int)need] += remove ? -value : value;
    }

    public void EventHandler(Event eventName)
    {
        foreach (BuffEventMod mod in eventMods)
        {
            if (mod.eventName == eventName) { Add(mod.need, mod.amount); }
        }
    }

    public bool DoesItHasThatMuchOf(CollectableInfo.Name need, int amount)
    {
        return needs[(int)need] >= amount;
    }
}
