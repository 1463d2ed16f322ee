/*
 * Plays the first episode's quests through the Session helpers and checks the screen text and the
 * Player model. The tests cover paging the quest picker, tapping through lines and trimming old
 * ones, and picking options that lock, colour and give or take items. They also cover the good and
 * bad points with their statuses, next lines chosen by points and items, and the background
 * picture's fade. Others check how finished quests, stories and episodes are recorded and when
 * play stops, and what happens on restarts while loading, on a destroyed dialog and on unknown
 * names. The helpers Gate, Market and Harbour each play one quest from its picker, so they must be
 * called in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fog.Model.Stories;
using Fog.View.Dialog;
using Xunit;
using static Session;

/// <summary>Picking and playing quests through to the end of the game.</summary>
public class QuestTests
{
    [Fact] // StoryView paging bounds
    public void ThePickerPagesTheUnplayedQuestsAndPlayShowsTheFirstLine()
    {
        // The first page of the picker shows The Gate with two cards; having no Left button marks
        // it as the first page.
        string gate = Begin();
        Assert.Contains("Caption: The Gate\nDescription: Someone is calling at the town gate.\nimage Card1: gate\nimage Card2: fog\n[Right] >\n[Play]", gate);
        Assert.DoesNotContain("[Left]", gate);

        // The Market is the last page: it has Left but no Right, and only one card.
        string market = Click("Right");
        Assert.Contains("Caption: The Market\nDescription: The night market is empty, but not quite.\nimage Card1: market\n", market);
        Assert.Contains("[Left] <\n[Play]", market);
        Assert.DoesNotContain("[Right]", market);
        Assert.DoesNotContain("Card2", market);
        Assert.Contains("Caption: The Gate\n", Click("Left"));

        // Play(1) presses Right once and so plays The Market, which becomes the player's quest.
        Assert.Contains("Text: The market stalls stand empty.", Play(1));
        Assert.Equal("quest_market", Player.Quest.Value);
    }

    [Fact] // Quest.TrimLines with DialogMain removing the view
    public void TapsRunTheNewestTextLineAutoLinesMoveOnAndOldLinesGo()
    {
        Begin();
        string first = Play();
        // A quest opens with one text line and a tap area over the screen.
        Assert.Equal(1, Count(first, "Text: "));
        Assert.Contains("[Screen]", first);
        // Each tap adds one more text line, so there are now two.
        Assert.Equal(2, Count(Tap(), "Text: "));

        // On the third tap the line offers a choice, and the tap area goes until an option is
        // picked.
        string choice = Tap();
        Assert.Contains("Text: Somebody calls your name from deep in the fog.\n[Choice] Call back", choice);
        Assert.DoesNotContain("[Screen]", choice);

        // With at most four lines kept, the picked answer makes five, so the oldest line (the fog
        // at the gate) is dropped.
        Get<StoryManager>().Story.Quest.MaxLines = 4;
        string trimmed = Click("Choice");
        Assert.StartsWith("image Item: lantern\nText: A lantern still burns", trimmed);
        Assert.Equal(new[] { "lantern", "voice", "choice", "answer" }, Player.Lines.AsList().Select(l => l.Id));

        // A new quest clears the lines under a tap area still up: a tap then does nothing.
        Get<StoryManager>().Story.StartQuest("quest_market");
        Assert.Contains("[Screen]", Run(1f));
        // A tap on that tap area then adds no line, so nothing reaches the log.
        Assert.DoesNotContain("log ", Click("Screen"));
    }

    [Fact]
    public void AChoiceLocksTheOptionsColoursThePickTakesItsItemAndMovesOn()
    {
        Begin();
        Gate();
        Play();
        // After Gate, three taps into the new quest bring two options, both in the same colour.
        Assert.Contains("[Choice] Give him your lantern #FFEB04FF\n[Choice] Keep walking #FFEB04FF\n", Tap(3));

        string picked = Click("Choice");

        // After the pick both options stop being interactable, and only the one not taken keeps
        // its colour.
        Assert.Contains("[Choice] Give him your lantern (not interactable)\n[Choice] Keep walking (not interactable) #FFEB04FF\n", picked);
        Assert.Contains("Text: He holds the lantern close and smiles.", picked);
        // The pick's line leaves the letter as the only item held.
        Assert.Equal(new[] { "letter" }, Items);
    }

    [Fact]
    public void LinesChangePointsShownWithBadgesTotalsAndStatus()
    {
        Begin();
        Play();
        Tap(2);
        string answer = Click("Choice");
        // A line that gives good points shows a green badge with the count above its text.
        Assert.Contains("Points: 2 #2E8B57FF\nText: An old woman", answer);
        // The totals and the two status labels with their colours are updated after the line.
        Assert.Contains("Good: 2\nBad: 0\nStatus1: Hopeful #3CB371FF\nStatus2: Calm #808080FF\n", answer);
        Tap();
        Click("Watch");
        Tap(2);
        Assert.Contains("Good: 3\nBad: 0\nStatus1: Brave #2E8B57FF\n", Market());
        // A line with a bad point shows its badge in red.
        Assert.Contains("Points: 1 #B22222FF\nText: At the harbour", Play());
        Assert.Contains("Bad: 1\nStatus1: Brave #2E8B57FF\nStatus2: Uneasy #CD5C5CFF\n", Tap(4));

        Play();
        string night = Tap();

        Assert.Contains("Text: A new night begins.", night);
        Assert.DoesNotContain("Points:", night);
        // The new night puts Bad back to 0, and the second status returns to Calm.
        Assert.Contains("Good: 3\nBad: 0\nStatus1: Brave #2E8B57FF\nStatus2: Calm #808080FF\n", night);
    }

    [Fact]
    public void NextLinesFollowThePointsAndTheItemsHeld()
    {
        Begin();
        // Playing The Market straight away, without The Gate's key, finds the box locked.
        Assert.Contains("Text: The box is locked.", Play(1) + Tap(2));

        Begin();
        Gate();
        Play();
        // After Gate, with the key held, the same quest takes the other line.
        Assert.Contains("Text: Your rusty key turns in the lock.", Tap(2));
        Tap();
        Click("Choice");
        Tap(2);
        Play();
        // The good points from picking "Call back" lead to the kind line.
        Assert.Contains("Text: \"You have a kind heart,\"", Tap(2));
        Tap(2);
        Play();
        // In the last quest there is no lantern to light, as the market's first option gave it
        // away.
        Assert.Contains("Text: You have no flame.", Tap(3));

        Begin();
        Gate();
        // The second option at the market keeps the lantern, so the later lines differ.
        Market(choice: 2);
        Play();
        Assert.Contains("Text: \"I do not trust you,\"", Tap(2));
        Tap(2);
        Play();
        Assert.Contains("Text: You light the lamp with your lantern.", Tap(3));
    }

    [Fact]
    public void LinesGiveAndTakeItemsShownInSlotsOfAPanelThatOpensAndCloses()
    {
        Begin();
        Play();
        // A line that gives an item shows the item's image just above its text.
        Assert.StartsWith("Text: Fog rolls over the town gate. The watchman's post is empty.\nimage Item: lantern\nText: A lantern", Tap());
        // While the panel is closed no slot is on screen.
        Assert.DoesNotContain("Slot", FogHost.FogScene.Screen());
        Assert.Contains("image Slot(Clone): lantern\n", Click("Inventory"));
        // Escape closes the open inventory panel, as a second press of its button does below.
        Assert.DoesNotContain("Slot", Key());
        Click("Inventory");
        Assert.DoesNotContain("Slot", Click("Inventory"));

        Tap();
        Click("Choice");
        Tap();
        Click("Watch");
        // Watching the ad gives the rusty key.
        Assert.Contains("image Item: key\nText: She comes back with a rusty key.", Tap());
        Tap();
        Market();

        string slots = Click("Inventory");
        // After The Market exactly one slot remains, holding the letter.
        Assert.Equal(1, Count(slots, "image Slot"));
        Assert.Contains("image Slot(Clone): letter\n", slots);
    }

    [Fact]
    public void ABackgroundFadesInOverTheDialogAndItsButtonClosesIt()
    {
        Begin();
        // After 0.6 s there is no picture yet; 0.4 s later the picture shows, but its OK button is
        // not yet interactable.
        Assert.DoesNotContain("picture", Click("Play", run: 0.6f));
        Assert.Contains("picture Picture: gate\n[Close] OK (not interactable)\n", Run(0.4f));

        string shown = Run(1f);
        Assert.Contains("picture Picture: gate\n[Close] OK\n", shown);
        // Once the picture is fully in, its button works and no dialog text shows through.
        Assert.DoesNotContain("Text:", shown);

        // Closing waits 0.7 s for the fade, and the dialog's text returns.
        string closed = Click("Close", run: 0.7f);
        Assert.DoesNotContain("picture", closed);
        Assert.StartsWith("Text: Fog rolls", closed);
    }

    [Fact] // LineToQuests while its delay runs, on an unfinished and a finished story
    public void AQuestsLastLineRecordsItAfterItsDelayAndFinishedStoriesMoveOn()
    {
        Begin();
        ToAd();
        Click("Watch");
        // A tap 0.1 s after the last one comes before the delay ends; the one after 0.5 s shows
        // the next line.
        Click("Screen", run: 0.1f);
        Assert.Contains("Text: She comes back", Click("Screen", run: 0.5f));
        // The quest is not yet recorded while its last line's delay runs.
        Assert.Empty(Player.Quests.AsList());

        // After the delay the quest is recorded and the picker returns with The Market only, so
        // there is no Right.
        string market = Tap();
        Assert.Contains("Caption: The Market\n", market);
        Assert.DoesNotContain("[Right]", market);
        Assert.Equal("story_1", Player.Story.Value);
        Assert.Equal(new[] { "quest_gate" }, Player.Quests.AsList());

        // The last quest of story_1 moves on to story_2.
        Assert.Contains("Caption: The Harbour\n", Market());
        Assert.Equal("story_2", Player.Story.Value);

        Assert.Contains("Caption: The Lighthouse\n", Harbour());
        // Finishing the last story of episode_1 records that episode and starts episode_2 with
        // story_3.
        Assert.Equal(("episode_2", "story_3"), (Player.Episode.Value, Player.Story.Value));
        Assert.Equal(new[] { "episode_1" }, Player.Episodes.AsList());
    }

    [Fact] // The last story of the last episode stops play
    public void TheLastStoryOfTheLastEpisodeStopsPlayWithTheNotice()
    {
        Begin();
        Gate();
        Market();
        Harbour();
        Play();

        // The text before the first audio line is only the end notice and its OK button.
        Assert.Equal("EpisodeEndText: Episode complete: The Lighthouse\n[Ok] OK\n", Tap(5).Split("audio")[0]);
        Assert.Null(Get<StoryManager>().Story);
        // The finished game leaves no story running and an empty story id.
        Assert.Equal("", Player.Story.Value);
        Assert.Equal(new[] { "episode_1", "episode_2" }, Player.Episodes.AsList());
        // OK returns to the menu showing the completion text.
        Assert.Contains("[Restart] Restart\nCompleteText: Episode complete: The Lighthouse\n", Click("Ok"));
    }

    [Fact] // line_story
    public void AStoryLineStartsTheNamedStoryAgain()
    {
        Begin();
        Play();
        Tap(2);
        // The second option gives a bad point and leads to the story line.
        Assert.Contains("Points: 1 #B22222FF\nText: You hide.", Click("Choice", 2));

        Tap();
        // The story line starts story_1 again after one second, back at its picker with both
        // quests.
        string picker = Click("Screen", run: 1f);

        Assert.Contains("Caption: The Gate\n", picker);
        Assert.Contains("[Right]", picker);
        Assert.Contains("Bad: 1\n", picker);
        Assert.Equal(("story_1", ""), (Player.Story.Value, Player.Quest.Value));
        // The points and items survive the restart, but the quest id is cleared.
        Assert.Equal(new[] { "lantern" }, Items);
    }

    [Fact] // StoryManager.StartStory and Story.StartQuest again while the first one still loads
    public void StartingAgainWhileLoadingBuildsOnlyTheNewestStoryAndQuest()
    {
        Begin();
        var built = new List<string>();
        StoryManager stories = Get<StoryManager>();
        stories.Changed += story => built.Add(story.Description.Id);

        // Only the story started last should report Changed once loaded.
        stories.StartStory("story_2");
        stories.StartStory("story_1");
        Run(1f);
        stories.Story.Changed += quest => built.Add(quest.Description.Id);
        // Likewise, of two quests started in a row only the newer one is built.
        stories.Story.StartQuest("quest_gate");
        stories.Story.StartQuest("quest_market");
        Run(1f);

        Assert.Equal(new[] { "story_1", "quest_market" }, built);
    }

    [Fact] // DialogMain, DialogOverlay, DialogAd and DialogInventory destroyed while a quest runs
    public void ADestroyedDialogNoLongerFollowsTheStoryOrItsQuests()
    {
        Begin();
        Play();
        DialogViewComponent dialog = UnityEngine.Object.FindObjectOfType<DialogViewComponent>();
        DialogMain main = dialog.Entity.Components.Get<DialogMain>();
        // Destroying the dialog object and running a frame lets it drop its listeners.
        UnityEngine.Object.Destroy(dialog.gameObject);
        Run(0.1f);

        // A 30 s wait would make an ad line show its window if the dialog still listened.
        Player.SetWait(30f);
        Get<StoryManager>().Story.StartQuest("quest_market");
        string screen = Run(1f);
        // First restarts the quest's lines, so a listening dialog would have lines to show.
        Get<StoryManager>().Story.Quest.First();
        screen += Run(2f);

        Assert.Empty(main.Lines);
        Assert.DoesNotContain("picture", screen);
        Assert.DoesNotContain("AdText", screen);
        Assert.DoesNotContain("log ", screen);
    }

    [Fact] // Story.StartQuest and Quest.Next with unknown names
    public void UnknownQuestsAndLinesThrowAndLeaveTheQuestRunning()
    {
        Begin();
        Play();
        Story story = Get<StoryManager>().Story;

        // An unknown quest name throws with the message shown and leaves the current quest as it
        // was.
        Assert.Equal("Story: specified quest not found: 'quest_none'.", Assert.Throws<Exception>(() => story.StartQuest("quest_none")).Message);
        Assert.Equal("Quest: specified line not found: 'none'.", Assert.Throws<Exception>(() => story.Quest.Next("none")).Message);

        Assert.Contains("Text: A lantern", Tap());
        // The quest keeps playing: a tap still adds the second line.
        Assert.Equal(("quest_gate", 2), (Player.Quest.Value, Player.Lines.Count));
    }
}
