/*
 * A named list of text lines; RepleaceText copies the given list rather than sharing it.
 */
using System.Collections.Generic;

public class SingelEvent
{
    public enum Name { askWho, skillDes }
    public Name name;
    public List<string> text = new List<string>();

    public void RepleaceText(List<string> newText)
    {
        text = new List<string>(newText);
    }
}
