/*
 * Registers with the SpriteSwapControler on the object named "orange" and trades its current
 * sprite with spritePref, so repeated Swap calls alternate between the two.
 */
using UnityEngine;

public class SpriteSwaper : MonoBehaviour {
    public Sprite spritePref;

	// Use this for initialization
	void Start () {
        GameObject.Find("orange").GetComponent<SpriteSwapControler>().AddSwapable(this.gameObject);
	}

    public void Swap()
    {
        Sprite sprite = GetComponent<SpriteRenderer>().sprite;
        GetComponent<SpriteRenderer>().sprite = spritePref;
        spritePref = sprite;
    }
}
