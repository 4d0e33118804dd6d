using System.Linq;
using UnityEngine;
using Xunit;

public class SkillsTests
{
    readonly SkillsBox skills;
    public SkillsTests()
    {
        GameScene.Build();
        skills = GameScene.skills;
        GameScene.Play("", "I", "wait 2");
    }

    SkillCard Card(PlayerSkills.Skill skill) => skills.GetSkillCard(skill);
    /// <summary>
    /// Text lines are joined with " / " so a whole description fits in one expected string.
    /// </summary>
    static string TextBox => string.Join(" / ", GameObject.Find("Text").GetComponent<Texts>().lines);

    [Fact]
    public void VisibleShowsAndHidesTheBoxButTheXOfUnlockedCards()
    {
        Assert.True(skills.skillsBox.activeSelf);
        Assert.All(skills.allSpritesOfBox.Concat<Renderer>(skills.allMeshesOfBox), r => Assert.True(r.enabled));
        Assert.Contains(Card(PlayerSkills.Skill.chaos).skillIcon.GetComponent<SpriteRenderer>(), skills.allSpritesOfBox);
        GameScene.Play("I");
        Assert.False(skills.skillsBox.activeSelf);
        // Closing the box disables every sprite and mesh listed for it.
        Assert.All(skills.allSpritesOfBox.Concat<Renderer>(skills.allMeshesOfBox), r => Assert.False(r.enabled));
        GameScene.Play("I");
        // Unlocked strike keeps its X child hidden, while locked slot 2 shows its X.
        Assert.False(Card(PlayerSkills.Skill.strike).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
        Assert.True(skills.skillCards[2].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void UnlockSkillCardFillsTheFirstLockedCard()
    {
        var chaos = Card(PlayerSkills.Skill.chaos);
        // Chaos sits in slot 1.
        Assert.Equal(skills.skillCards[1], chaos);
        Assert.Equal(("chaos icon", "lvl 1"), (chaos.skillIcon.GetComponent<SpriteRenderer>().sprite.name, chaos.lvlIcon.GetComponent<SpriteRenderer>().sprite.name));
        Assert.Equal((SkillsBox.Condition.numberOfUses, 10, "stamina"), (chaos.condition, chaos.costAmount, chaos.symbols[1].sprite.name));
        Assert.Equal(new[] { "2", "10", "3" }, chaos.texts.Select(t => t.text));
        Assert.Equal(new[] { "Costs 10 stamina.", "Lasts while numberOfUses." }, chaos.textDes);
        // The frame starts at x = -9.
        Assert.Equal(new Vector2(-9, -2), (Vector2)skills.skillsFrame.transform.position);
        skills.UnlockSkillCard(PlayerSkills.Skill.heal, 0);
        var heal = skills.skillCards[2];
        // Heal goes into slot 2, the first locked one, as unlocked, passive and with green at 0.9.
        Assert.Equal((PlayerSkills.Skill.heal, true, false, 0.9f), (heal.skill, heal.unlocked, heal.activeSkill, heal.GetComponent<SpriteRenderer>().color.g));
        // One more unlocked card moves the frame three units left, from -9 to -12.
        Assert.Equal(new Vector2(-12, -2), (Vector2)skills.skillsFrame.transform.position);
    }

    [Fact]
    public void DragIntoAPreparedSlotPreparesAndShowsInTheHud()
    {
        // Pressing on chaos at (-3, -3) shows its description and records a skillDes event.
        GameScene.Play("mouse -3 -3 down");
        Assert.Equal("chaos / Costs 10 stamina. / Lasts while numberOfUses.", TextBox);
        Assert.Equal(SingelEvent.Name.skillDes, GameScene.orange.GetComponent<EventsHolder>().GetLastEvent());
        // Releasing over the prepared slot at (-6, -6) prepares chaos.
        GameScene.Play("mouse -5 -5", "mouse -6 -6 up");
        var chaos = Card(PlayerSkills.Skill.chaos);
        Assert.True(chaos.prepared);
        Assert.Contains(PlayerSkills.Skill.chaos, GameScene.player.GetComponent<PlayerActiveSkills>().abilities);
        Assert.Equal(PlayerSkills.Skill.chaos, GameScene.player.GetComponent<PlayerActiveSkills>().lastPrepared);
        Assert.Equal("sound 16", GameScene.camera.GetComponent<AudioSource>().played.Single().clip.name);
        // The 10-stamina cost leaves needs[1] at 30.
        Assert.Equal(30, GameScene.player.GetComponent<PlayerNeeds>().needs[1]);
        var hud = skills.hudCards[0];
        // The HUD card is scaled to 1.4 and its event text reads "chaos - Activated".
        Assert.Equal(("chaos - Activated", 1.4f, false), (hud.eve.text[0], hud.transform.localScale.x, hud.activeSkill));
        Assert.Equal(new Vector2(-6, 8), (Vector2)hud.transform.position);
    }

    [Fact]
    public void DropRefusedForWantOfCostAndChooseBoxLevelsUp()
    {
        // Stamina of 5 is below the cost of 10.
        GameScene.player.GetComponent<PlayerNeeds>().needs[1] = 5;
        GameScene.Play("mouse -3 -3 down", "mouse -6 -6 up");
        Assert.False(Card(PlayerSkills.Skill.chaos).prepared);
        // The refused card goes back to (-3, -3).
        Assert.Equal(new Vector2(-3, -3), (Vector2)Card(PlayerSkills.Skill.chaos).transform.position);
        GameScene.Play("mouse -6 -3 down", "mouse 3 -3 up");
        // Dropping strike at (3, -3) raises it to level 2 and announces it.
        Assert.Equal(2, GameScene.orange.GetComponent<PlayerSkills>().GetSkillLevel(PlayerSkills.Skill.strike));
        Assert.Equal("strike lvl 2!", TextBox);
        Assert.Equal(new Vector2(3, -3), (Vector2)Card(PlayerSkills.Skill.strike).transform.position);
    }

    [Fact]
    public void AxesSelectAndPrepareAndTheMouseHovers()
    {
        GameScene.Play("Vertical=-1", "");
        Assert.True(Card(PlayerSkills.Skill.strike).highlight.activeSelf);
        GameScene.Play("Horizontal=1");
        // Horizontal prepares the card Vertical highlighted, moving it to (-6, -6).
        Assert.True(Card(PlayerSkills.Skill.strike).prepared);
        Assert.Equal(new Vector2(-6, -6), (Vector2)Card(PlayerSkills.Skill.strike).transform.position);
        GameScene.Play("mouse 8 8", "wait 2");
        // Hovering at (8, 8) fills the bar text.
        Assert.Equal("sanity 50", skills.barText.text);
        GameScene.Play("mouse -3 -3", "wait 2");
        Assert.True(Card(PlayerSkills.Skill.chaos).highlight.activeSelf);
        Assert.Equal("chaos", TextBox);
    }

    [Fact]
    public void AxesLeaveAnEmptySelectionAloneWhenNoCardIsThere()
    {
        // Axis input and a mouse press in one step still show chaos's description.
        GameScene.Play("Horizontal=1 mouse -3 -3 down");
        Assert.Equal("chaos / Costs 10 stamina. / Lasts while numberOfUses.", TextBox);
        GameScene.Build();
        // With all levels at zero no card is unlocked, so Vertical has nothing to highlight.
        GameScene.orange.GetComponent<PlayerSkills>().levels = new System.Collections.Generic.List<int> { 0, 0, 0, 0 };
        GameScene.Play("", "I", "Vertical=1");
        Assert.All(GameScene.skills.skillCards, c => Assert.False(c.highlight.activeSelf));
    }

    [Theory]
    [InlineData(SkillsBox.Condition.day, null, true)]
    [InlineData(SkillsBox.Condition.night, null, false)]
    [InlineData(SkillsBox.Condition.fullnesHigh, Buffs.Name.hungry, false)]
    [InlineData(SkillsBox.Condition.fullnesLow, Buffs.Name.hungry, true)]
    [InlineData(SkillsBox.Condition.senityHigh, Buffs.Name.sad, false)]
    [InlineData(SkillsBox.Condition.senityLow, Buffs.Name.insain, true)]
    [InlineData(SkillsBox.Condition.staminaHigh, Buffs.Name.sleepy, false)]
    [InlineData(SkillsBox.Condition.staminaLow, null, false)]
    [InlineData(SkillsBox.Condition.hpHigh, null, true)]
    [InlineData(SkillsBox.Condition.hpLow, null, false)]
    [InlineData(SkillsBox.Condition.numberOfRooms, null, false)]
    [InlineData(SkillsBox.Condition.numberOfUses, null, true)]
    public void UpPreparedSkillsCountsCooldownsAndDropsBrokenConditions(SkillsBox.Condition condition, Buffs.Name? buff, bool kept)
    {
        GameScene.Play("mouse -3 -3 down", "mouse -6 -6 up");
        var hud = skills.hudCards[0];
        // Prepared chaos gets the tested condition, and some cases add a buff.
        hud.condition = condition;
        if (buff.HasValue) GameScene.buffs.AddSudoBuff(buff.Value);
        skills.UpPreparedSkills();
        // A dropped HUD card is destroyed and converts to false; the card is unprepared with it.
        Assert.Equal(kept, (bool)hud);
        Assert.Equal(kept, Card(PlayerSkills.Skill.chaos).prepared);
        // The counter reads "2" whether the card is kept or dropped.
        Assert.Equal("2", hud.texts[2].text);
    }

    [Fact]
    public void PublicCallsFindSwapAndJoin()
    {
        // Heal is not unlocked, so no card is found.
        Assert.Null(skills.GetSkillCard(PlayerSkills.Skill.heal));
        var (strike, slot) = (Card(PlayerSkills.Skill.strike), skills.skillCards[8]);
        skills.RepleaceTwo(strike.gameObject, slot.gameObject);
        // RepleaceTwo swaps both position and prepared state between the two cards.
        Assert.Equal((new Vector2(6, -6), true, false), ((Vector2)strike.transform.position, strike.prepared, slot.prepared));
        var list = new System.Collections.Generic.List<string> { "a" };
        // ConnectStringLists appends to the first list in place.
        skills.ConnectStringLists(list, new System.Collections.Generic.List<string> { "b", "c" });
        Assert.Equal(new[] { "a", "b", "c" }, list);
    }
}
