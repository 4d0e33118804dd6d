using UnityEngine;

//the box shows and hides this sprite with its own
public class AddToSkillBox : MonoBehaviour
{
    void Start()
    {
        GameObject.Find("orange").GetComponent<SkillsBox>().allSpritesOfBox.Add(GetComponent<SpriteRenderer>());
    }
}
