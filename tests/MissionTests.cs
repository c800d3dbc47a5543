/*
 * Tests of each level's goal: they start a level with Game.PlayLevel, move the aircraft onto named
 * objects with goto, press the level's buttons, and check GameManager._gameState through Won.
 * Short waits after each goto give the game time to react before the checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
    static bool Won() { return GameManager._gameState == GameState.gameCompleted; }

    [Fact]
    public void EachRingShowsTheNextAndTheLastWins()
    {
        Game.PlayLevel(1);
        // Ring 1 appears only after ring 0 is passed, which also spawns a ring particle; passing
        // ring 3 wins level 1.
        Assert.Null(Game.Find("1"));
        Game.Do("goto 0", "wait 0.2");
        Assert.NotNull(Game.Find("1"));
        Assert.NotNull(Game.Find("RingParticle(Clone)"));
        Game.Do("goto 1", "wait 0.2", "goto 2", "wait 0.2");
        Assert.False(Won());
        Game.Do("goto 3", "wait 0.2");
        Assert.True(Won());
    }

    [Fact]
    public void LandingWinsOnlySlowAndLowInTheTarget()
    {
        GameManager manager = Game.PlayLevel(2);
        Game.Do("wait 3");
        Assert.Equal(0, Time.timeScale);
        Game.Do("click throttle 0.5 1", "click TutoOk", "wait 2", "goto LandingZone", "wait 0.2");
        Assert.False(Won());
        manager.distancefromEarth = 25;
        manager.flightSpeed = 10;
        manager._level2.CheckWin(Game.Find("LandingZone"));
        Assert.False(Won());
        // Throttle down and brake for 5 s to slow the aircraft before it is sent back to the zone,
        // which then wins.
        Game.Do("click throttle 0.5 0", "click brake", "wait 5", "goto LandingZone", "wait 0.2");
        Assert.True(Won());
    }

    [Fact]
    public void BoxesDroppedAtEveryPointWin()
    {
        Game.PlayLevel(3);
        // Near a drop point the drop button shows and hides again 3 s later; dropping spawns a Box
        // and removes that point.
        Game.Do("goto DropPoint1", "wait 0.2");
        Assert.Contains("drop", Game.OnScreen());
        Game.Do("wait 3");
        Assert.DoesNotContain("drop", Game.OnScreen());
        Game.Do("goto DropPoint2", "wait 0.2", "click drop", "wait 0.6");
        Assert.NotNull(Game.Find("Box(Clone)"));
        Assert.Null(Game.Find("DropPoint2"));
        // Level 3 is not won after two drops; the third, at DropPoint1, is the winning one.
        Game.Do("goto DropPoint3", "wait 0.2", "click drop", "goto DropPoint1", "wait 0.2");
        Assert.False(Won());
        Game.Do("click drop");
        Assert.True(Won());
    }

    [Fact]
    public void StarsThenTheRingWinWithTheSecondStar()
    {
        GameManager manager = Game.PlayLevel(4);
        // Level 4 counts stars down from 5, turns the ring away until all are collected, and five
        // stars give 1000 points.
        Game.Do("wait 1.5", "goto Star1", "wait 0.6");
        Assert.Equal("Need To Collect : 4", Game.Text("popUpText"));
        Game.Do("goto FinalRing", "wait 0.2");
        Assert.Equal("Collect All Stars", Game.Text("popUpText"));
        Game.Do("wait 2");
        foreach (string star in new[] { "Star2", "Star3", "Star4", "Star5" }) Game.Do("goto " + star, "wait 0.6");
        Assert.Equal("Pass Through Ring", Game.Text("popUpText"));
        Assert.Equal(1000, manager.starsScore);
        Game.Do("goto FinalRing", "wait 2.7");
        Assert.True(Won());
        // The win with all five stars is rated two stars on the results.
        Assert.Contains("star2", Game.OnScreen());
    }

    [Fact]
    public void RescueDropsAndReachingTheTargetWin()
    {
        Game.PlayLevel(5);
        Game.Do("goto FirePlace", "wait 0.2", "click fireDrop");
        Assert.False(Won());
        // The fire drop wins after a delay, not on the click itself.
        Game.Do("wait 1.2");
        Assert.True(Won());
        Game.PlayLevel(25);
        Game.Do("goto RescuePlace", "wait 0.2", "click rescueDrop", "wait 1.2");
        Assert.True(Won());
        Game.PlayLevel(10);
        Game.Do("goto TargetArea", "wait 0.2");
        Assert.True(Won());
    }

    [Fact]
    public void BoosterSpeedsUpForAWhileWithTrails()
    {
        Game.PlayLevel(1);
        Game.Do("goto Booster", "wait 0.2");
        Assert.True(StaticVariables.extraForce > 1.4f);
        Assert.NotNull(Game.Find("Trails"));
        Game.Do("wait 10");
        Assert.Equal(1, StaticVariables.extraForce);
        Assert.Null(Game.Find("Trails"));
    }

    [Fact]
    public void RadarDrawsNearTargetsAsBlipsAndFarOnesAsPointers()
    {
        Game.PlayLevel(3);
        // Draw lines come from Program.Show; at level 3's start one target is near enough for a
        // blip and two show as turned pointers, and at DropPoint3 the split becomes two and one.
        string[] draws = Program.Show().Split('\n').Where(l => l.StartsWith("draw ")).ToArray();
        Assert.Equal(1, draws.Count(l => l.StartsWith("draw blip at")));
        Assert.Equal(2, draws.Count(l => l.StartsWith("draw pointer at") && l.Contains("turned")));
        Game.Do("goto DropPoint3", "wait 0.1");
        draws = Program.Show().Split('\n').Where(l => l.StartsWith("draw ")).ToArray();
        Assert.Equal(2, draws.Count(l => l.StartsWith("draw blip at")));
        Assert.Equal(1, draws.Count(l => l.StartsWith("draw pointer at")));
    }
}
