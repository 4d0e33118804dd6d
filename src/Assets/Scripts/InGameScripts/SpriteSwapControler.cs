/*
 * Collects objects that register themselves. Swap flips the sprite of every registered
 * SpriteSwaper and destroys every registered naked sheep, clearing only the sheep list, so a
 * second Swap flips the swapables back.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteSwapControler : MonoBehaviour {
    List <GameObject> nakedSheeps;
    List <GameObject> swapables;


    public void AddNakedSheep (GameObject sheep)
    {
        nakedSheeps.Add(sheep);
    }
    public void AddSwapable (GameObject obj)
    {
        swapables.Add(obj);
    }
	// Use this for initialization
	void Awake () {
        // The lists are built in Awake so that registrations made from other objects' Start calls
        // find them ready.
        swapables = new List<GameObject>();
        nakedSheeps = new List<GameObject>();
	}


    public void Swap()
    {
        for (int i = 0; i < swapables.Count; i++)
        {
            swapables[i].GetComponent<SpriteSwaper>().Swap();
        }
        for (int i = 0; i < nakedSheeps.Count; i++)
            Destroy(nakedSheeps[i]);
        nakedSheeps.Clear();
    }
}
