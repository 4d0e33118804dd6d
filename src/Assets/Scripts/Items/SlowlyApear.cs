/*
 * Fades a sprite in by adding speed times the frame's elapsed seconds to its alpha each frame
 * until alpha reaches 1; the last step may carry it slightly past 1.
 */
using UnityEngine;

public class SlowlyApear : MonoBehaviour {
    public float speed;
    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<SpriteRenderer>().color.a < 1)
            gameObject.GetComponent<SpriteRenderer>().color = new Color(gameObject.GetComponent<SpriteRenderer>().color.r,
            gameObject.GetComponent<SpriteRenderer>().color.g, gameObject.GetComponent<SpriteRenderer>().color.b, gameObject.GetComponent<SpriteRenderer>().color.a + speed * Time.deltaTime);
    }
}
