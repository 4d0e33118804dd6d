using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BuffsTests
{
    readonly Buffs buffs;
    readonly PlayerNeeds needs;
    public BuffsTests()
    {
        GameScene.Build();
        buffs = GameScene.buffs;
        needs = GameScene.player.GetComponent<PlayerNeeds>();
        GameScene.Play("");
    }

    static string TextBox => string.Join(" / ", GameObject.Find("Text").GetComponent<Texts>().lines);
    List<string> Icons => buffs.bodys.Select(b => b.GetComponent<BuffIcon>().name[0]).ToList();

    [Fact]
    public void StartReadsThePagesAndLaysThirtyPlaces()
    {
        Assert.Equal(8, buffs.names.Count);
        Assert.Equal(new[] { Buffs.Name.psychosis, Buffs.Name.feerOfTheDark, Buffs.Name.Tourette }, buffs.curses);
        Assert.Equal(new[] { Buffs.Name.Tourette, Buffs.Name.happy, Buffs.Name.brave }, buffs.positiveBuffs);
        Assert.Contains(Buffs.Name.Tourette, buffs.negativeBuffs);
        Assert.Equal(30, buffs.pleaceHolders.Count);
        Assert.Equal(new Vector2(-5.8f, 2.9f), (Vector2)buffs.pleaceHolders[5].transform.position);
        Assert.Equal(GameScene.camera.transform, buffs.pleaceHolders[29].transform.parent);
    }

    [Fact]
    public void AddBuffPlacesAnIconAndAppliesThePage()
    {
        Assert.True(buffs.AddBuff(Buffs.Name.feerOfTheDark));
        Assert.True(buffs.AddBuff(Buffs.Name.psychosis));
        var icon = buffs.bodys[1].GetComponent<BuffIcon>();
        Assert.Equal((Vector2)buffs.pleaceHolders[1].transform.position, (Vector2)icon.transform.position);
        Assert.Equal(("psychosis icon", Buffs.Name.psychosis), (icon.GetComponent<SpriteRenderer>().sprite.name, icon.myBuffPage.name));
        Assert.Equal(new[] { Buffs.Name.happy }, buffs.blockedBuffs);
        Assert.Equal("Night falls.", TextBox);
        needs.EventHandler(PlayerNeeds.Event.lvlFinish);
        Assert.Equal(35, needs.needs[(int)CollectableInfo.Name.senity]);

        buffs.AddBuff(Buffs.Name.likanotropizm);
        Assert.Equal(new List<float> { 35 - 45, 130, 110, 70 }, needs.needs);
        buffs.AddBuff(Buffs.Name.Tourette);
        Assert.NotNull(GameScene.player.GetComponent<Tuorret>());
        buffs.AddBuff(Buffs.Name.slowThinking);
        Assert.Equal(1.5f, Time.timeScale);
    }

    [Fact]
    public void BlockedAndHeldBuffsAreRefused()
    {
        buffs.AddBuff(Buffs.Name.psychosis);
        Assert.False(buffs.AddBuff(Buffs.Name.happy));
        Assert.False(buffs.AddBuff(Buffs.Name.psychosis));
        Assert.Single(buffs.bodys);
        buffs.DeBuff(Buffs.Name.psychosis);
        Assert.True(buffs.AddBuff(Buffs.Name.happy));
    }

    [Fact]
    public void DeBuffUndoesItAllAndMovesLaterIconsUp()
    {
        GameScene.Play("wait 50");
        foreach (var name in new[] { Buffs.Name.psychosis, Buffs.Name.ghostFollower, Buffs.Name.Tourette, Buffs.Name.slowThinking, Buffs.Name.feerOfTheDark })
            buffs.AddBuff(name);
        var ghost = buffs.bodys[1].GetComponent<BuffIcon>().creature;
        Assert.Contains(ghost.transform.parent.GetComponent<Square>().room, GameScene.player.GetComponent<SquareMovement>().square.room.neighbours);
        foreach (var name in new[] { Buffs.Name.psychosis, Buffs.Name.ghostFollower, Buffs.Name.Tourette, Buffs.Name.slowThinking })
            buffs.DeBuff(name);
        Assert.Empty(buffs.blockedBuffs);
        Assert.Empty(needs.eventMods);
        needs.Add(CollectableInfo.Name.senity, -10);
        Assert.Equal(40, needs.needs[(int)CollectableInfo.Name.senity]);
        Assert.False(ghost);
        Assert.Null(GameScene.player.GetComponent<Tuorret>());
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new[] { "feerOfTheDark" }, Icons);
        Assert.Equal((Vector2)buffs.pleaceHolders[0].transform.position, (Vector2)buffs.bodys[0].transform.position);
        buffs.DeBuff(Buffs.Name.feerOfTheDark);
        Assert.Equal("Day breaks.", TextBox);
    }

    [Fact]
    public void SudoRandomAndTimedBuffs()
    {
        buffs.AddSudoBuff(Buffs.Name.hungry);
        Assert.True(buffs.DoesItHasBuff(Buffs.Name.hungry));
        buffs.DeSudoBuff(Buffs.Name.hungry);
        Assert.False(buffs.DoesItHasBuff(Buffs.Name.hungry));

        buffs.AddRandomCurse();
        Assert.Single(buffs.buffs);
        Assert.Contains(buffs.buffs[0], buffs.curses);
        buffs.DeBuff(buffs.buffs[0]);

        buffs.AddBuff(Buffs.Name.happy);
        buffs.AddRandomSenityBuff(BuffPage.BuffType.negative);
        Assert.Equal(new[] { "happy" }, Icons);
        buffs.AddRandomSenityBuff(BuffPage.BuffType.possitive);
        Assert.Equal(new[] { "happy", "brave" }, Icons);
        buffs.RemoveRandomSenityBuff(BuffPage.BuffType.negative);
        Assert.Equal(2, Icons.Count);
        buffs.RemoveRandomSenityBuff(BuffPage.BuffType.possitive);
        Assert.Single(Icons);

        buffs.AddBuff(Buffs.Name.slowThinking);
        GameScene.Play("wait 50");
        buffs.AddBuff(Buffs.Name.ghostFollower);
        buffs.UpBuffs();
        Assert.Contains("ghostFollower", Icons);
        buffs.UpBuffs();
        Assert.DoesNotContain("ghostFollower", Icons);
    }

    [Fact]
    public void UpdateAddsAndRemovesByKeysAndAnswersTheMouse()
    {
        buffs.buffToAdd = Buffs.Name.brave;
        GameScene.Play("H");
        Assert.Equal(new[] { "brave", "psychosis" }, Icons);
        GameScene.Play("mouse -6.9 4", "wait 3");
        Assert.Equal(new[] { "brave icon", "psychosis lit icon" }, buffs.bodys.Select(b => b.GetComponent<SpriteRenderer>().sprite.name));
        GameScene.Play("down");
        Assert.Equal("", TextBox);
        GameScene.orange.GetComponent<EventsHolder>().Show(new SingelEvent { name = SingelEvent.Name.skillDes });
        GameScene.Play("down");
        Assert.Equal("psychosis / askWho", TextBox);
        GameScene.Play("J");
        Assert.Single(Icons);
    }
}
