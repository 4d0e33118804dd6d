using System.Collections.Generic;
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public enum EventName { FistBuff_Buffs, NightStart, DayStart, OnPreparingSkill }
    //the pages of each tutorial, one after another
    public List<EventName> events;
    public List<string> texts;
    List<EventName> shown = new List<EventName>();

    //shows the page of the tutorial, once
    public void InitTut(EventName eventName, int page)
    {
        if (!shown.Contains(eventName) && events.Contains(eventName))
        {
            shown.Add(eventName);
            GameObject.Find("Text").GetComponent<Texts>().Show(new List<string> { texts[events.IndexOf(eventName) + page] });
        }
    }

    public void HandleEvent(EventName eventName)
    {
        InitTut(eventName, 0);
    }
}
