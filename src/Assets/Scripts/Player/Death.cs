using UnityEngine;

public class Death : MonoBehaviour
{
    public int lives;

    public void DemagePlayer()
    {
        lives--;
    }
}
