using UnityEngine;

//the text box
public class Texts : MonoBehaviour
{
    //input the box awaits
    public Action.Input state;
}
