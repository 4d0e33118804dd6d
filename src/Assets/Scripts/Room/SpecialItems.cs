/*
 * Parallel lists read by index; ClearIt empties all three so their lengths stay equal.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialItems : MonoBehaviour {

    public List<GameObject> items;
    public List<float> chances;
    public List<int> maxStuck;
    public void ClearIt() { items.Clear(); chances.Clear(); maxStuck.Clear(); }
}
