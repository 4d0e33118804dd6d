using UnityEngine;

//a bar's text
public class CollectableRef : MonoBehaviour
{
    public string text;
}
