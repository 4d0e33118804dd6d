/*
 * Tests for the special-events component on the orange object. xUnit makes a new instance for each
 * test, so the constructor builds a fresh scene every time. Each test then drives that scene
 * through GameScene.Play, using an empty script or "wait N" steps. It checks the queued actions,
 * the next-action timer, timed actions and the wolves that get spawned.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpecialEventsTests
{
    readonly SpecialEventsInfo events;
    public SpecialEventsTests()
    {
        GameScene.Build();
        events = GameScene.orange.GetComponent<SpecialEventsInfo>();
    }

    /// <summary>
    /// Re-queried on each access, so counts reflect the scene at that moment. Only active objects
    /// named "wolf" are counted.
    /// </summary>
    static List<GameObject> Wolves => Engine.objects.Where(o => o.name == "wolf" && o.activeInHierarchy).ToList();

    [Fact]
    public void ActivatorsSetKeepsActionsByChanceAndTimesTheNext()
    {
        GameScene.Play("");
        Assert.Equal(new[] { Action.Name.wolves }, events.activeActions);
        Assert.InRange(events.nextActionTimer, 1, 15);
    }

    [Fact]
    public void UpdateStartsTheFirstWaitingActionOnceItsTimeHasPassed()
    {
        GameScene.Play("");
        // With the timer forced to 2, no wolves exist after "wait 19" but three appear after two
        // more. Starting the action also empties activeActions.
        events.nextActionTimer = 2;
        GameScene.Play("wait 19");
        Assert.Empty(Wolves);
        GameScene.Play("wait 2");
        Assert.Equal(3, Wolves.Count);
        Assert.Empty(events.activeActions);
        GameScene.Play("wait 5");
        Assert.Equal(3, Wolves.Count);
    }

    [Fact]
    public void TimedActionsRunEachAfterItsOwnDelay()
    {
        GameScene.Play("");
        events.activeActions.Clear();
        var action = GameScene.orange.GetComponent<Action>();
        action.SetTimerAction(Action.Name.sleep, 0.5f);
        action.SetTimerAction(Action.Name.wolves, 2);
        GameScene.Play("wait 7");
        // The test expects sleep to have already raised stamina to 150 while wolves, with its
        // longer delay, has not yet spawned.
        Assert.Equal((150f, 0), (GameScene.player.GetComponent<PlayerNeeds>().needs[(int)CollectableInfo.Name.stamina], Wolves.Count));
        GameScene.Play("wait 15");
        Assert.Equal(3, Wolves.Count);
    }

    [Fact]
    public void WolvesStandOnBlocksOfTheMap()
    {
        GameScene.Play("");
        events.activeActions.Clear();
        GameScene.Play("wait 50");
        events.SpawnWolfsNum(4);
        var map = GameScene.orange.GetComponent<MapHolder>();
        // The truthy check drops empty grid entries. Positions are compared as Vector2, so depth
        // is ignored.
        var blocks = map.blocks.Cast<Transform>().Where(b => b).Select(b => (Vector2)b.position).ToList();
        Assert.Equal(4, Wolves.Count);
        Assert.All(Wolves, w => Assert.Contains((Vector2)w.transform.position, blocks));
    }

    [Fact]
    public void ActiveEventsAreKeptByName()
    {
        events.SetActiveEvent(Action.Name.sleep, true);
        events.SetActiveEvent(Action.Name.wolves, false);
        // updateDepthColoring was never set, so it is expected to read false.
        Assert.Equal((true, false, false), (events.IsActive(Action.Name.sleep), events.IsActive(Action.Name.wolves), events.IsActive(Action.Name.updateDepthColoring)));
    }
}
