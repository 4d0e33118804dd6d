using System.Collections.Generic;
using UnityEngine;

//what the skill book says of a skill
public class SkillBookPage
{
    public SkillsBox.Condition condition;
    public CollectableInfo.Name cost;
    public int costAmount;
    public int cooldown;
    public int perRoomAmount;
    public List<Sprite> symbols;
    public int numberOfRooms;
    public int numberOfUses;
    public List<string> textDes;
    public string stringName;
    public Color color;
    public bool activeSkill;
    //0: cooldown in turns, else per room
    public int coolDown;
    public bool veryRandomOne;
}
