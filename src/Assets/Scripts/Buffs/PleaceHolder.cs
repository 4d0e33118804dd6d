/*
 * Moves its object back to a remembered position, either its own or another PleaceHolder's.
 */
using UnityEngine;

//remembers where its object stands
public class PleaceHolder : MonoBehaviour
{
    public Vector3 pleace;

    public void MakeNewPleaceHolder()
    {
        pleace = transform.position;
    }

    public void CenterToPleaceHolder()
    {
        transform.position = pleace;
    }

    public void CenterToPleaceHolder(GameObject other)
    {
        // other must carry a PleaceHolder.
        transform.position = other.GetComponent<PleaceHolder>().pleace;
    }
}
