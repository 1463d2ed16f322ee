/*
 * Checks what survives a restart of the program over the same prefs file: Continue replays the
 * running quest's lines with their picks and points. With only finished episodes saved, Continue
 * starts the next episode. A saved story with no episode is reported in the log, and no story
 * starts.
 */
using System;
using Fog.Model.Stories;
using Xunit;
using static Session;

/// <summary>Progress kept across restarts of the program.</summary>
public class SaveTests
{
    [Fact]
    public void ContinueAfterARestartReplaysTheQuestsLinesWithTheirPicks()
    {
        Begin();
        Play();
        Tap(2);
        string before = Click("Choice");

        // The restart keeps the progress, so the menu offers Continue.
        Assert.Contains("[Continue]", Restart());
        string after = Click("Continue", run: 2f);

        // The replayed screen after two seconds is the same as before the restart, the pick
        // included.
        Assert.Equal(before, after);
        Assert.Contains("[Choice] Call back (not interactable)\n", after);
        Assert.Contains("Good: 2\n", after);
        // Play goes on from there: the next tap reaches the ad line.
        Assert.Contains("AdText", Tap());
    }

    [Fact] // MenuMain continuable by episodes: Continue after finished episodes
    public void ContinueWithOnlyFinishedEpisodesStartsTheNextEpisode()
    {
        New();
        string menu = Save(@"{""episodes"":[""episode_1""]}");
        // With one finished episode the menu has Continue and Restart, but no completion text.
        Assert.Contains("[Continue] Continue\n[Restart] Restart\n", menu);
        Assert.DoesNotContain("[Start]", menu);
        Assert.DoesNotContain("CompleteText", menu);

        string screen = Click("Continue", run: 1f);

        Assert.Contains("Caption: The Lighthouse\n", screen);
        // The Continue click is logged as an event with the player's empty story and episode and
        // one finished episode.
        Assert.Contains("event fog.OnContinueButtonClick: player.story.value=, player.episodes.count=1, player.episode.value=\n", screen);
        Assert.Equal(("episode_2", "story_3"), (Player.Episode.Value, Player.Story.Value));
    }

    [Fact] // StoryManager.StartStory without an episode
    public void AStoryWithoutAnEpisodeIsReportedAndItsErrorLoggedAsEvents()
    {
        New();
        // A story id with no episode in the save cannot be started.
        Save(@"{""story"":""story_1""}");

        string screen = Click("Continue", run: 1f);

        Assert.Contains("event fog.StoryManager.StartStory: message=Can not start story, episode not selected.\n", screen);
        // The error is also logged as an event with its stack trace and the version and platform.
        Assert.Contains("event fog.error: condition=InvalidOperationException: Can not start story, episode not selected., stacktrace=   at Fog.Model.Stories.StoryManager.StartStory", screen);
        Assert.Contains(", version=1.0, platform=", screen);
        Assert.Null(Get<StoryManager>().Story);
        // Calling StartStory again without an episode still throws.
        Assert.Throws<InvalidOperationException>(() => Get<StoryManager>().StartStory("story_1"));
    }
}
