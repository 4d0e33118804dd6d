using UnityEngine;

public class Square : MonoBehaviour
{
    public enum Dir { xM, yP, yM, xP }
    public enum Type { door }
    public Room room;
    public Room neighbourRoom;
    public Type type;
    //wall, tree or bush standing on the square
    public GameObject objOnIt;

    //floor between this door square and the other room's one
    public void FillGap(Square other)
    {
        GameObject gap = new GameObject("gap");
        gap.transform.position = (transform.position + other.transform.position) * 0.5f;
        gap.AddComponent<SpriteRenderer>().sprite = GetComponent<SpriteRenderer>().sprite;
        gap.transform.parent = transform;
    }

    public GameObject SpawnMonster(GameObject monsterPref)
    {
        GameObject monster = Instantiate(monsterPref, transform.position, Quaternion.identity);
        monster.transform.parent = transform;
        return monster;
    }
}
