/*
 * Records the square it stands on and moves onto that square's position.
 */
using UnityEngine;

public class SquareMovement : MonoBehaviour
{
    public Square square;

    public void Pleace(Square newSquare)
    {
        square = newSquare;
        transform.position = square.transform.position;
    }
}
