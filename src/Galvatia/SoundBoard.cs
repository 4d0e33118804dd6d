/*
 * GetClip returns sounds[num] and throws for an out-of-range num.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundBoard : MonoBehaviour {
    public GameObject sounder;
    public List<AudioClip> sounds;
    public List<float> volume;
    public AudioClip GetClip(int num)
    { return sounds[num]; }
}
