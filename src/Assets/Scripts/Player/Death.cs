/*
 * Counts lives down by one per hit. GetPercentOfLive gives lives over maxLives as a percentage, so
 * 2 of 3 gives 66.67.
 */
using UnityEngine;

public class Death : MonoBehaviour
{
    public int lives;
    public int maxLives;

    public void DemagePlayer()
    {
        lives--;
    }

    public float GetPercentOfLive()
    {
        return lives * 100f / maxLives;
    }
}
