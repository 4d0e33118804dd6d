using UnityEngine;

public class SquareMonsterSpawnGenerator : MonoBehaviour
{
}
