/*
 * Holds the boss prefabs, and ChoseNewBoss puts a random one of them into boss.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bosses : MonoBehaviour
{
    public List<GameObject> bosses;
    public GameObject boss;

    public void ChoseNewBoss()
    {
        boss = bosses[Random.Range(0, bosses.Count)];
    }
}
