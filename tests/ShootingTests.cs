/*
 * These tests drive a fresh level from Play.Level1 with scripted taps, drags, waits and key
 * presses, then check the score, object positions and the log of what was drawn and played.
 * GlobalVariable fields are static, so values set on them are shared across the whole test run.
 */
using System;
using UnityEngine;
using Xunit;

public class ShootingTests
{
    [Fact]
    public void ShotsSpendAmmoAndShakeTheCameraEmptyOnesCostFortyPointsAndTheAmmoButtonReloads()
    {
        var play = Play.Level1();
        var rest = play.At("camera");
        bool shook = false;
        // Eight taps count the ammo display down from cd7 to cd0. shook records whether either
        // camera coordinate left its rest value after any one of them.
        for (int left = 7; left >= 0; left--)
        {
            play.Do("tap 50 470");
            Assert.Contains($"gui drew cd{left}\n", play.Shown);
            Assert.Contains("sound shot", play.Shown);
            shook |= play.At("camera")[0] != rest[0] || play.At("camera")[1] != rest[1];
        }
        Assert.True(shook);
        // Half a second after the last shot, the camera must be back exactly at its rest position.
        play.Do("wait 0.5");
        Assert.Equal(rest, play.At("camera"));

        // Starting from a score of 100, three empty shots give 60, 20 and then 0. The third shot
        // costs 40 but does not take the score below zero.
        GlobalVariable.LASTSCORE = 100;
        foreach (int score in new[] { 60, 20, 0 })
        {
            play.Do("tap 50 470");
            Assert.Contains("sound empty", play.Shown);
            Assert.Equal(score, play.Score);
        }
        // The ammo button redraws the display as cd8 and sets SCHUSS to 9, so the drawn count is
        // one below SCHUSS.
        play.Do("tap 600 40");
        Assert.Contains("gui drew cd8\n", play.Shown);
        Assert.Equal(9, GlobalVariable.SCHUSS);
    }

    [Fact]
    public void HitTargetScoresAHundredPlaysItsDeadFramesSinksSlowlyAndRisesAgainAfterTheBottom()
    {
        var play = Play.Level1();
        var target = play.TargetUp();
        play.TapAt(target[0], target[1]);
        Assert.Equal(100, play.Score);

        // One second after the hit, the dead frame is showing and the target has sunk 30 to 32
        // units. Tapping it again while it sinks adds no points.
        play.Do("wait 1");
        Assert.Equal("target24 shown", play.Look("target"));
        Assert.InRange(play.At("target")[1], target[1] - 32, target[1] - 30);
        play.TapAt(play.At("target")[0], play.At("target")[1]);
        Assert.Equal(100, play.Score);

        // The target stops at -276 and stays there for another 5 seconds. Within the next half
        // second it rises above -270 showing frame 25.
        play.WaitFor(() => play.At("target")[1] <= -276);
        play.Do("wait 5");
        Assert.True(play.At("target")[1] <= -276);
        play.Do("wait 0.5");
        Assert.True(play.At("target")[1] > -270);
        Assert.Equal("target25 shown", play.Look("target"));
    }

    [Fact]
    public void HitMarkerGrowsOverAHitTargetHoldsShrinksHidesAndIsResetWhenTheTargetLives()
    {
        var play = Play.Level1();
        var target = play.TargetUp();
        play.TapAt(target[0], target[1]);
        Assert.Equal("marker shown", play.Look("marker"));
        play.Do("wait 0.3");
        // After the hit, the marker grows to (1.33, 1.00, 1.13) within 0.3 s and holds that size
        // for a second. It then shrinks back by 1.0 on x and z and hides. Once the target is up
        // again, the marker is reset to (0.70, 1.00, 0.50).
        Assert.Contains("size (1.33, 1.00, 1.13) marker shown", play.Shown);
        play.Do("wait 1");
        Assert.Contains("size (1.33, 1.00, 1.13) marker shown", play.Shown);
        play.Do("wait 1");
        Assert.Contains("size (0.33, 1.00, 0.13) marker hidden", play.Shown);
        play.WaitFor(() => play.At("target")[1] <= -276);
        play.WaitFor(() => play.At("target")[1] > -270);
        Assert.Contains("size (0.70, 1.00, 0.50) marker hidden", play.Shown);
    }

    [Fact]
    public void HitDuckScoresByItsLaneShowsDeadFallsAndFliesAgainNineSecondsLater()
    {
        var play = Play.Level1();
        string duck = play.DuckInView();
        play.TapAt(play.At(duck)[0], play.At(duck)[1]);
        // Each lane has its own points: duck230 gives 10, duck350 gives 25 and any other duck
        // gives 50.
        int points = duck == "duck230" ? 10 : duck == "duck350" ? 25 : 50;
        Assert.Equal(points, play.Score);
        Assert.Equal("dead shown", play.Look(duck));

        float fell = play.At(duck)[1];
        play.TapAt(play.At(duck)[0], play.At(duck)[1]);
        Assert.Equal(points, play.Score);
        play.Do("wait 1");
        // A dead duck falls 30 to 40 units in the first second. It still shows dead after 8.5
        // seconds and flies again by 9.5 seconds.
        Assert.InRange(play.At(duck)[1], fell - 40, fell - 30);
        play.Do("wait 7.5");
        Assert.Equal("dead shown", play.Look(duck));
        play.Do("wait 1");
        Assert.StartsWith("duck", play.Look(duck));
    }

    [Fact]
    public void ATouchThatMovedOrWasHeldIsNeitherAShotNorAHit()
    {
        var play = Play.Level1();
        var target = play.TargetUp();
        var p = play.ScreenOver(target[0], target[1]);
        // Neither a drag nor a touch held for 20 stationary frames fires a shot. The ammo stays at
        // cd8 and the score stays at 0.
        play.Do(FormattableString.Invariant($"drag {p.x} {p.y} 0 1"));
        Engine.Frame(new[] { new Touch { phase = TouchPhase.Began, position = p } });
        for (int i = 0; i < 20; i++) Engine.Frame(new[] { new Touch { phase = TouchPhase.Stationary, position = p } });
        Engine.Frame(new[] { new Touch { phase = TouchPhase.Ended, position = p } });
        play.Do("wait 0");
        Assert.Equal(0, play.Score);
        Assert.Contains("gui drew cd8\n", play.Shown);
    }

    [Fact]
    public void AHitNeedsTheTapInsideTheBoxAroundTheProjectedPoint()
    {
        var play = Play.Level1();
        var target = play.TargetUp();
        // Offsets point toward the camera's x. For the target, 80 across or 107 down misses, while
        // 40 across and 53 down hits.
        float toCentre = target[0] > play.At("camera")[0] ? -1 : 1;
        play.TapAt(target[0] + toCentre * 80, target[1]);
        play.TapAt(target[0], target[1] + 107);
        Assert.Equal(0, play.Score);
        play.TapAt(target[0] + toCentre * 40, target[1] + 53);
        Assert.Equal(100, play.Score);

        string duck = play.DuckInView();
        var at = play.At(duck);
        toCentre = at[0] > play.At("camera")[0] ? -1 : 1;
        float down = at[1] > 0 ? -1 : 1;
        // For a duck, 100 units off on either axis misses, so the score stays at the target's 100.
        // 60 units off on both axes hits.
        play.TapAt(at[0] + toCentre * 100, at[1]);
        play.TapAt(at[0], at[1] + down * 100);
        Assert.Equal(100, play.Score);
        at = play.At(duck);
        play.TapAt(at[0] + toCentre * 60, at[1] + down * 60);
        Assert.Equal("dead shown", play.Look(duck));
    }

    [Fact]
    public void WhilePausedThePopUpTargetNeitherMovesNorCanBeHit()
    {
        var play = Play.Level1();
        var target = play.TargetUp();
        // Escape pauses the game. A tap during the pause scores nothing, and after 20 seconds the
        // target is still exactly where it was.
        play.Do("key Escape");
        play.TapAt(target[0], target[1]);
        Assert.Equal(0, play.Score);
        play.Do("wait 20");
        Assert.Equal(target, play.At("target"));
    }
}
