/*
 * Tests the ad line's wait, sounds, music and the application's focus and pause events through the
 * Session helpers. The ad line makes the player wait; a watched or failed ad ends the wait, while
 * a skipped one keeps it. Ads can be turned off by the remote settings or a bought receipt, and
 * focus re-checks the wait against the wall clock. The music tests step frames of 10 s through two
 * clips that loop, and the sound test checks pausing by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fog.Model.Ads;
using Fog.Model.Systems;
using Fog.View.Sounds;
using FogHost;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;
using static Session;

/// <summary>Ads, sounds, music and the application's events.</summary>
public class SystemTests
{
    /// <summary>
    /// The ad window's text up to the seconds left, which change and so are left out.
    /// </summary>
    private const string Wait = "AdText: The fog is too thick to go on. Wait a little, or watch an ad. / ";
    /// <summary>
    /// The line that follows once the wait has ended.
    /// </summary>
    private const string Waited = "Text: \"Wait here while I fetch something for you.\"";

    [Fact]
    public void AnAdLineMakesThePlayerWaitUntilAWatchedAdEndsIt()
    {
        Begin();
        // The time left: 3 s, or 2 if the wall clock's second turned meanwhile.
        Assert.Matches(@"^AdText: The fog is too thick to go on\. Wait a little, or watch an ad\. / [23]\n\[Watch\] Watch\n\[NoAds\] Turn off ads\n", ToAd());
        // While the ad line waits, the player is marked as needing to wait.
        Assert.True(Player.IsNeedToWait);

        string screen = Click("Watch");

        Assert.Contains(Waited, screen);
        Assert.Contains("event fog.Ad.Show: showResult=Finished\n", screen);
        Assert.False(Player.IsNeedToWait);
    }

    [Fact] // DialogAd for a skipped and a failed ad
    public void ASkippedAdKeepsTheWaitAndAFailedOneEndsIt()
    {
        Begin();
        ToAd();
        // The stub's result decides how the next ad ends.
        Advertisement.Result = ShowResult.Skipped;
        string skipped = Click("Watch");
        // After a skipped ad the window with its wait stays.
        Assert.StartsWith(Wait, skipped);
        Assert.Contains("event fog.Ad.Show: showResult=Skipped\n", skipped);

        Advertisement.Result = ShowResult.Failed;
        Assert.Contains(Waited, Click("Watch"));
        Assert.False(Player.IsNeedToWait);
    }

    [Fact] // DialogAd with ads turned off by the remote switch and by a receipt
    public void AdsTurnedOffByTheRemoteSwitchOrABoughtReceiptMakeNoWait()
    {
        string off = Path.GetTempFileName();
        // A remote settings file that turns the ad window off; Begin passes it to the start.
        File.WriteAllText(off, @"{""show_ad_window"":false}");
        Begin(off);
        Assert.Contains(Waited, ToAd());
        Assert.False(Player.IsNeedToWait);
        File.Delete(off);

        // In test mode (the shipped data) a receipt leaves the wait, but the bought button ends it.
        Begin();
        CodelessIAPStoreListener.Instance.GiveReceiptForTests("turn_off_ad", "r");
        Assert.StartsWith(Wait, ToAd());
        Assert.Contains(Waited, Click("NoAds"));
        Assert.False(Player.IsNeedToWait);

        Begin();
        // Out of test mode the same receipt turns ads off, so the ad line makes no wait.
        Get<AdManager>().Description.TestMode = false;
        CodelessIAPStoreListener.Instance.GiveReceiptForTests("turn_off_ad", "r");
        Assert.Contains(Waited, ToAd());
        Assert.False(Player.IsNeedToWait);
    }

    [Fact] // DialogAd re-checks the wait on focus
    public void FocusAndPauseReachTheirListenersAndFocusRechecksTheWait()
    {
        Begin();
        ToAd();
        EngineLoop.Focus(true);
        // Regaining focus within the wait keeps the window.
        Assert.StartsWith(Wait, Run(0.1f));

        // The wall clock passes the wait's end while the application is away.
        EngineLoop.Focus(false);
        // Moving the wait's end to now makes the next focus find the wait over.
        Player.TsWait = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        EngineLoop.Focus(true);
        Assert.Contains(Waited, Run(0.1f));

        var paused = new List<bool>();
        Action<bool> listener = paused.Add;
        SystemApplication.Paused += listener;
        EngineLoop.Pause(true);
        EngineLoop.Pause(false);
        SystemApplication.Paused -= listener;
        // The listener gets each pause and resume in order.
        Assert.Equal(new[] { true, false }, paused);
    }

    [Fact]
    public void MusicPlaysItsListInALoopAndTheButtonPausesIt()
    {
        Assert.Contains("audio: music_1\n", New());
        // The Music button stops the music, and 40 s later it still has not resumed.
        Assert.DoesNotContain("audio: music", Click("Music"));
        Step(40f);
        Assert.DoesNotContain("audio: music", FogScene.Screen());
        Assert.Contains("audio: music_1\n", Click("Music"));

        Step(30f);
        // 30 s after resuming, the first clip is over and the second plays; 30 s more and the list
        // starts again with the first.
        Assert.Contains("audio: music_2\n", FogScene.Screen());
        Step(30f);
        Assert.Contains("audio: music_1\n", FogScene.Screen());
    }

    [Fact]
    public void SoundsPlayOnFreeSourcesAndPauseByName()
    {
        Begin();
        // FogScene.Click runs no frames in between, so both inventory sounds are still playing on
        // separate sources.
        FogScene.Click("Right");
        FogScene.Click("Inventory");
        FogScene.Click("Inventory");
        string playing = FogScene.Screen();
        Assert.Contains("audio: button\n", playing);
        Assert.Equal(2, Count(playing, "audio: inventory"));

        // Pausing by name stops both inventory sounds but leaves the button's.
        SoundManager.SetPause("inventory", true);
        string paused = FogScene.Screen();
        Assert.Equal(0, Count(paused, "audio: inventory"));
        Assert.Contains("audio: button\n", paused);
        SoundManager.SetPause("inventory", false);
        Assert.Equal(2, Count(FogScene.Screen(), "audio: inventory"));
    }

    // Frames of ten seconds, as the music's clips last thirty.
    private static void Step(float seconds)
    {
        // Frames of 10 s: 40 s gives four frames and 30 s three.
        for (float time = 0; time < seconds; time += 10f) EngineLoop.Step(10f);
    }
}
