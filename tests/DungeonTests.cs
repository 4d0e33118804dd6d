using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DungeonTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so every test starts from a freshly built scene.
    /// </summary>
    public DungeonTests() => GameScene.Build();

    /// <summary>
    /// Destroyed rooms convert to false and drop out before GetComponent is called on them.
    /// </summary>
    static List<Room> Rooms => GameScene.dungeon.rooms.Where(r => r).Select(r => r.GetComponent<Room>()).ToList();

    [Fact]
    public void StartBuildsTheFirstRoomThenOneRoomEveryTimerDur()
    {
        GameScene.Play("");
        var first = Rooms.Single();
        Assert.Equal((new Vector2(1, 1), new Vector2(5, 5), Room.State.beaten), (first.DownLeftCorner, first.UpRightCorner, first.state));
        Assert.Equal(first.squares[2, 3], GameScene.player.GetComponent<SquareMovement>().square);
        Assert.NotNull(GameScene.orange.GetComponent<Bosses>().boss);
        Assert.True(GameScene.dungeon.generatingText.activeSelf);
        // Sixteen seconds bring the second room, and five more bring the third.
        GameScene.Play("wait 16");
        Assert.Equal(2, Rooms.Count);
        GameScene.Play("wait 5");
        Assert.Equal(3, Rooms.Count);
        // Thirty more seconds add only three rooms, so growth stops at six and the generating text
        // is hidden.
        GameScene.Play("wait 30");
        Assert.Equal(6, Rooms.Count);
        Assert.False(GameScene.dungeon.generatingText.activeSelf);
        Assert.All(Rooms, r => Assert.True(r.squares[0, 0].transform.position == r.DownLeftCorner));
        var light = Rooms.Select(r => r.depthPacks[0].depths[0].GetComponent<SpriteRenderer>().color.r).ToList();
        Assert.Equal(1f, light[0]);
        // The start room is fully lit, and its first neighbour is at half brightness.
        Assert.Equal(0.5f, light[Rooms.IndexOf(first.neighbours[0])]);
    }

    [Fact]
    public void RoomsNeverOverlapAndDoorsJoinBothWays()
    {
        GameScene.Play("wait 50", "Alpha3", "Alpha1");
        var rooms = Rooms;
        foreach (var a in rooms)
            foreach (var b in rooms.Where(b => b != a))
                Assert.True(a.UpRightCorner.x < b.DownLeftCorner.x || b.UpRightCorner.x < a.DownLeftCorner.x || a.UpRightCorner.y < b.DownLeftCorner.y || b.UpRightCorner.y < a.DownLeftCorner.y);
        // Only squares whose neighbour room still exists and is active count as doors.
        var doors = rooms.SelectMany(r => r.Doorable).Where(s => s.neighbourRoom && s.neighbourRoom.gameObject.activeSelf).ToList();
        Assert.NotEmpty(doors);
        foreach (var door in doors)
        {
            Assert.Contains(door.neighbourRoom, door.room.neighbours);
            Assert.Contains(door.room, door.neighbourRoom.neighbours);
            Assert.False(door.objOnIt.activeSelf);
        }
    }

    [Fact]
    public void RoomsListKeepsTheRequiredRoomsAndDrawsOptionalOnes()
    {
        GameScene.Play("");
        var level = GameScene.dungeon.dungeonPrefs[7];
        level.GenerateRoomsList();
        var names = level.roomsList.Select(p => p.name).ToList();
        Assert.Equal(12, names.Count);
        // Twelve entries hold at least six glades and four dens.
        Assert.True(names.Count(n => n == "glade") >= 6 && names.Count(n => n == "den") >= 4);
        Assert.Equal(new Vector2(8, 9), level.roomsList.First(p => p.name == "den").monstersCount);
        // GetRoomPref takes one entry out of the list, leaving 11.
        level.GetRoomPref();
        Assert.Equal(11, level.roomsList.Count);
        level.roomsCount = 100;
        level.GenerateRoomsList();
        // With roomsCount at 100 the list has 34 entries, not 100.
        Assert.Equal(34, level.roomsList.Count);
    }

    [Fact]
    public void KeysRestartAddLevelsAndRooms()
    {
        GameScene.Play("wait 50", "Alpha3");
        Assert.Equal(11, Rooms.Count);
        GameScene.Play("Alpha2", "Alpha4");
        // Alpha2 and Alpha4 add two rooms to the eleven.
        Assert.Equal(13, Rooms.Count);
        GameScene.Play("Alpha1");
        // Alpha1 moves to level 1 with 23 rooms.
        Assert.Equal((1, 23), (GameScene.dungeon.currnetLvl, Rooms.Count));
        GameScene.Play("G");
        Assert.Equal((0, 1), (GameScene.dungeon.currnetLvl, Rooms.Count));
        // G resets to level 0 with one room, and the text shows the level plus one.
        Assert.Equal("Lvl 1", GameScene.dungeon.lvlText.text);
    }

    [Fact]
    public void TrapAndDestroyTakeRoomsAway()
    {
        GameScene.Play("wait 50");
        var first = Rooms[0];
        var neighbours = first.neighbours.ToList();
        GameScene.dungeon.TrapPlayer(first);
        Assert.Equal(1, GameScene.dungeon.currnetLvl);
        Assert.All(neighbours, n => Assert.False(n));
        // Trapping raises the level to 1 and removes exactly the first room's neighbours from the
        // six rooms.
        Assert.Equal(6 - neighbours.Count, GameScene.dungeon.rooms.Count);
        GameScene.Play("wait 7");
        Assert.All(Rooms.Skip(1), r => Assert.Equal(0f, r.depthPacks[0].depths[0].GetComponent<SpriteRenderer>().color.r));

        GameScene.dungeon.rooms.Add(null);
        GameScene.dungeon.CleanRoomList();
        // CleanRoomList strips null entries.
        Assert.DoesNotContain(null, GameScene.dungeon.rooms);
        GameScene.dungeon.DestroyDungeon(first);
        Assert.Equal(new[] { first }, Rooms);
        Assert.Equal("Lvl 2", GameScene.dungeon.lvlText.text);
        // DestroyDungeon keeps only the given room and starts generating again.
        Assert.True(GameScene.dungeon.genereting);

        GameScene.Play("wait 50");
        // Forty calls are more than the rooms there are, yet the given room is never removed.
        for (int i = 0; i < 40; i++) GameScene.dungeon.DestroyDungeonRoom(first);
        Assert.Equal(new[] { first }, Rooms);
    }
}
