/*
 * While alive, destroys every object in its trigger whose tag is not in saveList, then destroys
 * itself half a second after Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpeaceClear : MonoBehaviour {
    public List<string> saveList;
    private float timer;
    /// <summary>
    /// A tag must match an entry exactly.
    /// </summary>
    bool IsItSave(string name)
    {
        for (int i = 0; i < saveList.Count; i++)
        { if (saveList[i] == name) { return true; } }
        return false;
    }

    void OnTriggerStay2D(Collider2D body)
    {
        if (!IsItSave(body.tag))
        { 
          Destroy(body.gameObject); 
        }
    }

    void Start ()
    {
        timer = Time.time + 0.5f;
    }

    void Update ()
    {
        if (timer < Time.time)
        { Destroy(this.gameObject); }
    }
}
