/*
 * Stores skill data in lists indexed by the Skill enum's integer value, with level 0 meaning
 * unlearned. Start unlocks a card in this object's SkillsBox for each learned skill after none.
 * Counting and unpreparing walk that box's skillCards, and unpreparing also drops the skill from
 * the player's PlayerActiveSkills, reached through MainGameLoop.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerSkills : MonoBehaviour
{
    public enum Skill { none, strike, heal, chaos }
    //by Skill
    public List<SkillBookPage> pages;
    public List<Sprite> icons;
    //0: not learned yet
    public List<int> levels;

    void Start()
    {
        //cards of the skills the player knows
        for (int i = 1; i < levels.Count; i++)
        {
            if (levels[i] > 0) { GetComponent<SkillsBox>().UnlockSkillCard((Skill)i, 0); }
        }
    }

    public Sprite GetIconPref(Skill skill)
    {
        // Every list needs an entry at each Skill value used, or indexing throws; for example,
        // heal reads icons[2].
        return icons[(int)skill];
    }

    public SkillBookPage GetSkillPage(Skill skill)
    {
        return pages[(int)skill];
    }

    public int GetNumberOfUnclokedCards()
    {
        int count = 0;
        foreach (SkillCard card in GetComponent<SkillsBox>().skillCards)
        {
            if (card.unlocked && card.skill != Skill.none) { count++; }
        }
        return count;
    }

    public void LevelSkill(Skill skill)
    {
        levels[(int)skill]++;
    }

    public int GetSkillLevel(Skill skill)
    {
        return levels[(int)skill];
    }

    //the card prepared in that hud slot is not prepared any more
    public void UnPrepare(int slot)
    {
        foreach (SkillCard card in GetComponent<SkillsBox>().skillCards)
        {
            if (card.prepared && card.index == slot && card.skill != Skill.none)
            {
                card.prepared = false;
                // List.Remove drops only the first matching entry, so a skill listed twice stays
                // in the list once.
                GetComponent<MainGameLoop>().player.GetComponent<PlayerActiveSkills>().abilities.Remove(card.skill);
            }
        }
    }
}
