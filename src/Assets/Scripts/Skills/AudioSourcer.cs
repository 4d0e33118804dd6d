/*
 * Plays SoundBoard clip num once, at that clip's own volume, through the board's sounder.
 */
using UnityEngine;

//plays the sound board's clips
public class AudioSourcer : MonoBehaviour
{
    public void Play(int num)
    {
        SoundBoard board = GetComponent<SoundBoard>();
        board.sounder.GetComponent<AudioSource>().PlayOneShot(board.GetClip(num), board.volume[num]);
    }
}
