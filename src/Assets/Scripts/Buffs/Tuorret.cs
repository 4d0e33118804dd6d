using UnityEngine;

//Tourette: the player blurts something out now and then
public class Tuorret : MonoBehaviour
{
    static readonly string[] outbursts = { "Baa!", "Oranges!", "Sheep!" };
    float timer;

    void Update()
    {
        if (timer < Time.time)
        {
            timer = Time.time + Random.Range(3f, 10f);
            print("player: " + outbursts[Random.Range(0, outbursts.Length)]);
        }
    }
}
