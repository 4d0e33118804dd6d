using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// the engine stand-in is one scene for the whole process
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
    public SceneTests() => GameScene.Build();

    [Fact]
    public void SwapSwapsEveryRegisteredSpriteAndDestroysTheNakedSheep()
    {
        Engine.objects.Remove(GameScene.orange);
        // Re-adding orange puts it last in Engine.objects.
        Engine.objects.Add(GameScene.orange);
        GameScene.Play("");
        var controler = GameScene.orange.GetComponent<SpriteSwapControler>();
        var sheep = new GameObject("naked sheep");
        controler.AddNakedSheep(sheep);
        controler.Swap();
        Assert.All(GameScene.trees, t => Assert.Equal("winter tree", t.GetComponent<SpriteRenderer>().sprite.name));
        // Swapping destroys the sheep handed to AddNakedSheep.
        Assert.False(sheep);
        controler.Swap();
        Assert.All(GameScene.trees, t => Assert.Equal("summer tree", t.GetComponent<SpriteRenderer>().sprite.name));
    }

    [Fact]
    public void SpaceClearingDestroysWhatItsSaveListLacksThenItself()
    {
        GameScene.Play("");
        // Only objects in the clearer's save list survive.
        Assert.Equal(new[] { "chest", "far bush" }, GameScene.clutter.Where(o => o).Select(o => o.name));
        GameScene.Play("wait 4");
        Assert.True(GameScene.clearer);
        GameScene.Play("wait 2");
        // The clearer is still there after four seconds and gone after six.
        Assert.False(GameScene.clearer);
    }

    [Fact]
    public void FogFadesInUntilOpaque()
    {
        var color = GameScene.fog.GetComponent<SpriteRenderer>();
        GameScene.Play("");
        // Alpha starts at 0.05 and reaches 1 within thirty seconds, compared to three decimals.
        Assert.Equal(0.05f, color.color.a, 3);
        GameScene.Play("wait 30");
        Assert.Equal(1f, color.color.a, 3);
    }

    [Fact]
    public void ClearItEmptiesTheSpecialItems()
    {
        var items = GameScene.orange.GetComponent<SpecialItems>();
        items.ClearIt();
        Assert.Empty(items.items);
        Assert.Empty(items.chances);
        Assert.Empty(items.maxStuck);
    }
}
