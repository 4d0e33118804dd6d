/*
 * Switches the camera's orthographic size between a default and a size stored by SaveSize, which
 * RestoreSize puts back.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public float defaultSize;
    float savedSize;

    public void SaveSize()
    {
        savedSize = GetComponent<Camera>().orthographicSize;
    }

    public void DefaultSize()
    {
        GetComponent<Camera>().orthographicSize = defaultSize;
    }

    public void RestoreSize()
    {
        GetComponent<Camera>().orthographicSize = savedSize;
    }
}
