/*
 * A skill card that holds one skill's cost, cooldown and lifetime values and writes them into its
 * three TextMesh fields. While update is set, the card follows the mouse, offset from its
 * PleaceHolder spot. Other methods highlight the card, send its name to the Text box, or fill its
 * SingelEvent with name and description and show it through the EventsHolder on the orange object.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillCard : MonoBehaviour
{
    public bool veryRandomSkill;
    public SkillsBox.Condition condition;
    public CollectableInfo.Name cost;
    public int costAmount;
    public int cooldown;
    public int perRoomAmount;
    public SpriteRenderer[] symbols;
    public int coolDown;
    public int numberOfRooms;
    public int numberOfUses;
    public bool unlocked;
    public PlayerSkills.Skill skill;
    public GameObject skillIcon;
    public GameObject lvlIcon;
    public List<string> textDes = new List<string>();
    public List<string> textName = new List<string>();
    public bool activeSkill;
    public bool veryRandomOne;
    //uses or rooms left, cost, cooldown
    public List<TextMesh> texts;
    public bool prepared;
    public bool doNotInterupt;
    public bool chooseBox;
    public Vector3 basePose;
    public Vector3 mouseClickPose;
    //follows the mouse
    public bool update;
    public SingelEvent eve;
    //hud slot
    public int index;
    public int roomsChangeLiveTime;
    public int usesNote;
    public GameObject highlight;

    void Update()
    {
        if (update)
        {
            // When the mouse is at mouseClickPose the card sits exactly on pleace, and it then
            // moves as far as the mouse does.
            transform.position = GetComponent<PleaceHolder>().pleace + Camera.main.ScreenToWorldPoint(Input.mousePosition) - mouseClickPose;
        }
    }

    public void UpText()
    {
        // Shows the life left: with numberOfUses 3 and usesNote 1 it shows 2; any other condition
        // shows numberOfRooms minus roomsChangeLiveTime.
        UpText(0, condition == SkillsBox.Condition.numberOfUses ? numberOfUses - usesNote : numberOfRooms - roomsChangeLiveTime);
        UpText(1, costAmount);
        // A coolDown of 0 shows the turn cooldown; any other value shows the per-room amount.
        UpText(2, coolDown == 0 ? cooldown : perRoomAmount);
    }

    public void UpText(int text, int value)
    {
        texts[text].text = value.ToString();
    }

    public void GenerateDestription()
    {
        textDes = new List<string> { "Costs " + costAmount + " " + cost + ".", "Lasts while " + condition + "." };
    }

    public void SetColor(Color color)
    {
        GetComponent<SpriteRenderer>().color = color;
    }

    public void Light()
    {
        highlight.SetActive(true);
    }

    public void UnLight()
    {
        highlight.SetActive(false);
    }

    public void ShowName()
    {
        GameObject.Find("Text").GetComponent<Texts>().Show(textName);
    }

    public void ShowDescript()
    {
        eve.name = SingelEvent.Name.skillDes;
        eve.RepleaceText(textName);
        GameObject.Find("orange").GetComponent<SkillsBox>().ConnectStringLists(eve.text, textDes);
        Show();
    }

    public void Show()
    {
        GameObject.Find("orange").GetComponent<EventsHolder>().Show(eve);
    }

    public void UpCoolDown()
    {
        if (cooldown > 0)
        {
            // The pre-decrement writes the new value, so 2 becomes 1 and 1 is shown; at 0 nothing
            // changes.
            UpText(2, --cooldown);
        }
    }
}
