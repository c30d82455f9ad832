/*
 * Drives the example through Play one command at a time and checks the printed screen. The checks
 * cover the loading scene handing over to the game, panning and zooming, pausing with the menu,
 * the menu's replay, home and exit, a timed object's removal, and the consent popup. Play deletes
 * the saved preferences file unless told not to, so each test starts with no stored answers.
 */
using System.IO;
using Xunit;

public class LevelTests
{
    [Fact]
    public void LoadingScreenDrawsItsFillKeepsItsQuadAtAFifthOfTheScreenAndLoadsTheGameAfterOneSecond()
    {
        var play = new Play();
        play.Do("wait 0.5");
        Assert.StartsWith("level0", play.Shown);
        Assert.Contains("gui drew fill\n", play.Shown);
        // 160 by 96 is a fifth of the 800 by 480 screen.
        Assert.Contains("loading at (-0.17, -0.10, -9.70) size (160.00, 96.00, 1.00)", play.Shown);
        // Together the two waits come to 33 frames, past the one-second mark.
        play.Do("wait 0.6");
        Assert.StartsWith("level1", play.Shown);
        Assert.Contains("text score: Score 0", play.Shown);
        Assert.NotNull(play.At("target"));
        Assert.NotNull(play.At("duck460"));
    }

    [Fact]
    public void DragPansAgainstTheFingerDriftsOnWithinLimitsAndPinchZoomsNoFurtherBackThanMinus19()
    {
        var play = Play.Level1();
        play.Do("drag 300 400 10 5");
        Assert.Equal(new[] { -355.59f, 0, -18.99f }, play.At("camera"));
        play.Do("wait 1");
        Assert.InRange(play.At("camera")[0], -524, -523);
        play.Do("wait 30");
        // After 30 more seconds the drift has come to rest at x -1100; a drag the other way then
        // sets x 1200 at once.
        Assert.Equal(new[] { -1100f, 0, -18.99f }, play.At("camera"));
        play.Do("drag 300 400 -100 0");
        Assert.Equal(1200, play.At("camera")[0]);

        // Spreading the fingers from 100 to 300 pixels apart moves the camera forward to z -6.99;
        // closing them moves it back, and 300 to 280 stops at -19.
        play.Do("pinch 100 300");
        Assert.Equal(-6.99f, play.At("camera")[2]);
        play.Do("pinch 300 290");
        Assert.Equal(-18.59f, play.At("camera")[2]);
        play.Do("pinch 300 280");
        Assert.Equal(new[] { 1200f, 0, -19 }, play.At("camera"));
    }

    [Fact]
    public void EscapePausesWithTheMenuBeforeTheCameraAndCancelOrASecondEscapeResumes()
    {
        var play = Play.Level1();
        play.Do("drag 300 400 1 0");
        play.Do("key Escape");
        var paused = play.Shown;
        Assert.Equal(new[] { -35f, 0, 20 }, play.At("menu"));
        play.Do("wait 2");
        // The screen includes t=, so an identical screen after 2 seconds means time and everything
        // shown stood still while paused.
        Assert.Equal(paused, play.Shown);
        play.Do("key Escape");
        Assert.Equal(-9128, play.At("menu")[1]);
        Assert.NotEqual(paused, play.Do("wait 0.1"));

        play.Do("key Menu");
        play.TapOn("cancel");
        var resumed = play.Shown;
        Assert.NotEqual(resumed, play.Do("wait 0.1"));
        Assert.Equal(-9128, play.At("menu")[1]);
    }

    [Fact]
    public void MenuReplayRestartsTheLevelHomeGoesThroughTheLoadingScreenAndExitQuits()
    {
        var play = Play.Level1();
        // This taps near the top-left corner, at GUI y 10, since GUI counts from the top.
        play.Do("tap 50 470");
        play.Do("key Escape");
        play.TapOn("replay");
        Assert.StartsWith("level1", play.Shown);
        Assert.Contains("gui drew cd8\n", play.Shown);
        Assert.Equal(-9128, play.At("menu")[1]);

        play.Do("key Escape");
        play.TapOn("home");
        Assert.StartsWith("level0", play.Shown);
        play.Do("wait 1.1");
        Assert.StartsWith("level1", play.Shown);

        play.Do("key Escape");
        // Print ends with quit and a blank line once a script has called Application.Quit.
        Assert.EndsWith("quit\n\n", play.TapOn("exit"));
    }

    [Fact]
    public void TimedObjectIsGoneAfterItsTimeOutAndItsDetachedChildStays()
    {
        var play = Play.Level1();
        // At 84 frames the smoke still shows; 6 more make 3 seconds, when it is gone.
        play.Do("wait 2.8");
        Assert.Equal("smoke shown", play.Look("smoke"));
        play.Do("wait 0.2");
        Assert.Null(play.At("smoke"));
        // The ember keeps its world position when detached: the smoke's y of 100 plus its local
        // -20.
        Assert.Equal(new[] { 0f, 80, 200 }, play.At("ember"));
    }

    [Fact]
    public void ConsentPopupShowsUntilAnsweredOnceAndSeeDetailsOpensThePartnersPage()
    {
        var log = new StringWriter();
        var play = new Play(log: log);
        play.Do("wait 1.1");
        Assert.Contains("ADSMAN: ad service set up", log.ToString());
        Assert.Contains("popup EU Cookie Law: We use device identifiers", play.Shown);
        Assert.Contains("[>> OK <<] [See details]\n", play.Shown);
        // The label has spaces, and Game.Do takes all of the line after the first space.
        play.Do("button >> OK <<");
        Assert.DoesNotContain("popup", play.Shown);
        Assert.DoesNotContain("url", play.Shown);
        play.Do("key Escape");
        play.TapOn("replay");
        Assert.DoesNotContain("popup", play.Do("wait 0.1"));
        // With fresh set to false, PlayerPrefs.txt is kept, so the answer given above still holds
        // for a new Game.
        play = new Play(fresh: false);
        Assert.DoesNotContain("popup", play.Do("wait 1.1"));

        play = new Play();
        play.Do("wait 1.1");
        play.Do("button See details");
        Assert.Contains("url https://www.google.com/intl/en/policies/privacy/partners/\n", play.Shown);
        Assert.DoesNotContain("popup", play.Shown);
    }
}
