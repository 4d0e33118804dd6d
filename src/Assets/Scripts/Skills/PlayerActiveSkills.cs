/*
 * Holds the player's list of active skills and remembers the skill last passed to OnPrepare.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerActiveSkills : MonoBehaviour
{
    public List<PlayerSkills.Skill> abilities = new List<PlayerSkills.Skill>();
    public PlayerSkills.Skill lastPrepared;

    public void OnPrepare(PlayerSkills.Skill skill)
    {
        lastPrepared = skill;
    }
}
