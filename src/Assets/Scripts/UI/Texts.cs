using System.Collections.Generic;
using UnityEngine;

//the text box
public class Texts : MonoBehaviour
{
    //input the box awaits
    public Action.Input state;
    public List<string> lines = new List<string>();

    public void Show(List<string> text)
    {
        lines = new List<string>(text);
    }
}
