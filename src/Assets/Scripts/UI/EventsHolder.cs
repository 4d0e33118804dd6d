/*
 * Keeps the last shown event for GetLastEvent and passes its text to the Text object's box.
 */
using UnityEngine;

//shows events in the text box
public class EventsHolder : MonoBehaviour
{
    SingelEvent lastEvent = new SingelEvent();

    public void Show(SingelEvent eve)
    {
        lastEvent = eve;
        GameObject.Find("Text").GetComponent<Texts>().Show(eve.text);
    }

    public SingelEvent.Name GetLastEvent()
    {
        return lastEvent.name;
    }
}
