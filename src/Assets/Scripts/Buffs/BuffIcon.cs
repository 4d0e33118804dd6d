/*
 * Shows one buff: Light and Normal swap between its two sprites. ShowDescript sends its name
 * lines, followed by the event name, to the Texts on the object named Text.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuffIcon : MonoBehaviour
{
    public GameObject creature;
    public BuffPage myBuffPage;
    public SingelEvent.Name eventName;
    public Sprite sprite;
    public Sprite spriteLight;
    public new List<string> name = new List<string>();

    public void Light()
    {
        GetComponent<SpriteRenderer>().sprite = spriteLight;
    }

    public void Normal()
    {
        GetComponent<SpriteRenderer>().sprite = sprite;
    }

    public void ShowDescript()
    {
        // The list is copied so that adding the event name leaves name unchanged.
        List<string> text = new List<string>(name);
        text.Add(eventName.ToString());
        GameObject.Find("Text").GetComponent<Texts>().Show(text);
    }
}
