using UnityEngine;

//a sprite coloured by its room's depth
public class DepthColoring : MonoBehaviour
{
}
