/*
 * Handles a buff's lifetime and its follow-on buffs. Activate starts a timed buff's count, and
 * each UpIt lowers it, asking the Buffs on orange to remove the buff once it reaches zero. Evoke
 * adds a random one of its evokes of the requested type.
 */
using System.Collections.Generic;
using UnityEngine;

//one buff's data, a child of the buffs holder
public class BuffPage : MonoBehaviour
{
    public enum BuffType { negative, possitive, neutral }
    public enum BuffState { permanent, timed }
    public new Buffs.Name name;
    public BuffType type;
    public BuffState state;
    public bool curse;
    public string nameS;
    public Sprite sprite;
    public Sprite spriteLight;
    public List<Buffs.Name> blocks = new List<Buffs.Name>();
    public List<BuffEventMod> eventMods = new List<BuffEventMod>();
    public List<CollectableInfo.Name> modsNames = new List<CollectableInfo.Name>();
    public List<float> modificators = new List<float>();
    public List<bool> modUpOrDown = new List<bool>();
    //buffs this one can bring on
    public List<Buffs.Name> evokes = new List<Buffs.Name>();
    //how many UpBuffs a timed buff lasts
    public int duration;
    int timeLeft;

    public void Activate()
    {
        timeLeft = duration;
    }

    public void UpIt()
    {
        // A duration of 2 runs out on the second UpIt, and a duration of 0 or less on the first.
        if (state == BuffState.timed && --timeLeft <= 0)
        {
            GameObject.Find("orange").GetComponent<Buffs>().DeBuff(name);
        }
    }

    public void Evoke(BuffType evokedType)
    {
        Buffs buffs = GameObject.Find("orange").GetComponent<Buffs>();
        // This fills Buffs' own evocable list for that type after clearing it, so the list is left
        // holding only this page's matches. If there is no match, nothing is added.
        List<Buffs.Name> evocable = evokedType == BuffType.possitive ? buffs.evocablePossitiveBuffs : buffs.evocableNegativeBuffs;
        evocable.Clear();
        foreach (Buffs.Name evoked in evokes)
        {
            if (buffs.GetBuffPage(evoked).type == evokedType) { evocable.Add(evoked); }
        }
        if (evocable.Count > 0)
        {
            buffs.AddBuff(evocable[Random.Range(0, evocable.Count)]);
        }
    }
}
