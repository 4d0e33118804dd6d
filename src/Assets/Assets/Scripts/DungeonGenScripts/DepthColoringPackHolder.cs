/*
 * Lists the DepthColoring parts whose sprites room depth coloring tints together.
 */
using System.Collections.Generic;
using UnityEngine;

public class DepthColoringPackHolder : MonoBehaviour
{
    public List<DepthColoring> depths = new List<DepthColoring>();
}
