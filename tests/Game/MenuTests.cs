/*
 * Drives the game through the Session helpers and checks the screen text, where "Name: text" lines
 * are labels and "[Name] label" lines are buttons. The tests cover the loading screen and fade at
 * start-up, and which of Start, Continue or Restart the main menu offers for a given saved
 * progress. They also cover what Start and a confirmed Restart reset, the menu opened over a story
 * with its Info page and link buttons, and when Escape opens or closes the menu.
 */
using System.Collections.Generic;
using System.Linq;
using FogHost;
using UnityEngine;
using Xunit;
using static Session;

/// <summary>Start-up, the main menu and its pages.</summary>
public class MenuTests
{
    [Fact]
    public void StartUpShowsTheLoadingScreenWithItsDotsThenFadesToTheMenu()
    {
        // run: 0 runs no frames after the start, so the loop below sees the screen from the first
        // frame; 30 frames of 0.25 s cover 7.5 s.
        New(run: 0);
        var screens = new List<string>();
        for (int i = 0; i < 30; i++)
        {
            EngineLoop.Step(0.25f);
            screens.Add(FogScene.Screen());
        }

        // A slow start (quarter-second frames) shows the loading text and a dot over nothing else.
        Assert.Contains(screens, s => s.StartsWith("LoadingText: Loading\nDots: .\n"));
        // Every screen before the first one holding the Start button is checked, so the title
        // never shows while loading.
        Assert.DoesNotContain(screens.TakeWhile(s => !s.Contains("[Start]")), s => s.Contains("Title"));
        // After 7.5 s the last screen begins with the menu's title followed by its Start button.
        Assert.StartsWith("Title: Fog\n[Start]", screens.Last());
    }

    [Fact] // MenuMain for fresh, mid-game and finished players
    public void TheMenuOffersStartContinueRestartOrTheCompletionByProgress()
    {
        // New deletes the prefs file, so this menu is for a player with no progress.
        string fresh = New();
        Assert.Contains("[Start]", fresh);
        Assert.DoesNotContain("[Continue]", fresh);
        Assert.DoesNotContain("[Restart]", fresh);

        Click("Start", run: 1f);
        // Restart keeps the prefs file, so the started game counts as progress: Continue and
        // Restart take Start's place.
        string middle = Restart();
        Assert.DoesNotContain("[Start]", middle);
        Assert.Contains("[Continue] Continue\n[Restart] Restart\n", middle);
        Assert.DoesNotContain("CompleteText", middle);

        // A save with both episodes finished shows the completion text under Restart, and neither
        // Start nor Continue.
        string won = Save(@"{""episodes"":[""episode_1"",""episode_2""]}");
        Assert.Contains("[Restart] Restart\nCompleteText: Episode complete: The Lighthouse\n", won);
        Assert.DoesNotContain("[Start]", won);
        Assert.DoesNotContain("[Continue]", won);
    }

    [Fact]
    public void StartClearsThePlayerAndStartsTheFirstEpisodesFirstStory()
    {
        New();
        // Points and an item in a save with no episode still leave Start on offer.
        Assert.Contains("[Start]", Save(@"{""components"":{""points"":{""good"":5},""inventory"":{""items"":[""key""]}}}"));

        // One second lets the first story load before the screen is read.
        string screen = Click("Start", run: 1f);

        Assert.Contains("Caption: The Gate\n", screen);
        Assert.Contains("Good: 0\n", screen);
        Assert.Empty(Items);
        // Start resets the player to the first story of the first episode.
        Assert.Equal(("episode_1", "story_1"), (Player.Episode.Value, Player.Story.Value));
    }

    [Fact]
    public void RestartAsksFirstAndYesWipesProgressAndStartsAgain()
    {
        Begin();
        Gate();
        Click("Menu");
        Assert.Contains("Question: Start again from the beginning? Your progress will be lost.\n[Yes] Yes\n[No] No\n", Click("Restart"));
        Assert.Contains("[Continue]", Click("No"));
        Click("Restart");
        // Escape while the question is up drops the question and leaves the menu with Continue.
        string escaped = Key();
        Assert.DoesNotContain("Question", escaped);
        Assert.Contains("[Continue]", escaped);

        Click("Restart");
        // After Yes, one second lets the first story load again.
        string screen = Click("Yes", run: 1f);

        Assert.Contains("Caption: The Gate\n", screen);
        Assert.Contains("[Right]", screen);
        Assert.Contains("Good: 0\n", screen);
        // Yes also forgets the finished quests, and not only the points and items.
        Assert.Empty(Player.Quests.AsList());
        Assert.Empty(Items);
    }

    [Fact]
    public void TheMenuOpensOverAStoryAndHoldsTheInfoPageAndLinks()
    {
        Begin();
        Play();
        string menu = Click("Menu");
        // Over a running story the menu starts with Continue and Restart in place of Start.
        Assert.StartsWith("Title: Fog\n[Continue] Continue\n[Restart] Restart\n", menu);
        Assert.Contains("Text: Fog rolls", Click("Continue"));
        Click("Menu");
        // Escape on the open menu returns to the story's dialog.
        Assert.Contains("Text: Fog rolls", Key());

        Click("Menu");
        string info = Click("Info");
        Assert.Contains("InfoText: Fog is a short story", info);
        // The info page hides the menu's own buttons; Back brings them back.
        Assert.DoesNotContain("[Continue]", info);
        Assert.DoesNotContain("[Info]", info);
        Assert.Contains("[Continue]", Click("Back"));
        Click("Info");
        // Escape leaves the info page, and the Menu button can be pressed again.
        Key();
        Assert.Contains("[Continue] Continue\n[Restart] Restart\n[Vk] VK\n[Fb] FB\n[Info] Info\n", Click("Menu"));

        // The link buttons report the address they open as a "url:" line.
        Assert.Contains("url: https://vk.com/\n", Click("Vk"));
        Assert.Contains("url: https://www.facebook.com/\n", Click("Fb"));
    }

    [Fact] // DialogMain: Escape neither opens the menu over a background nor with the inventory open
    public void EscapeOverABackgroundOrAnOpenInventoryOpensNoMenu()
    {
        Begin();
        // A run of 1 s after Play brings the background up, as in ABackgroundFadesIn... in
        // QuestTests.
        Click("Play", run: 1f);
        string background = Key();
        Assert.Contains("picture Picture: gate", background);
        // No button sound after Escape shows that no menu opened over the background.
        Assert.DoesNotContain("audio: button", background);

        Run(1f);
        // Closing the background and waiting 0.7 s returns to the dialog, as Session.Play does.
        Click("Close", run: 0.7f);
        Click("Inventory");
        string inventory = Key();
        Assert.Contains("audio: inventory", inventory);
        // Only the inventory's sound plays, so Escape opened no menu, and the dialog text stays.
        Assert.DoesNotContain("audio: button", inventory);
        Assert.Contains("Text: Fog rolls", inventory);
    }

    [Fact] // Escape opens the menu over a story and closes it again
    public void EscapeOverTheDialogOpensTheMenuAndAgainClosesIt()
    {
        Begin();
        Play();
        // The first Escape opens the menu over the story and the second closes it.
        Assert.Contains("[Continue]", Key());
        Assert.Contains("Text: Fog rolls", Key());
    }

    [Fact]
    public void LabelsShowTheirKeysTexts()
    {
        // Each label and button shows its key's text, in this order from the top of a fresh menu.
        Assert.StartsWith("Title: Fog\n[Start] Start\n[Vk] VK\n[Fb] FB\n[Info] Info\n[Music] Music\n", New());
        Assert.Contains("InfoText: Fog is a short story about a town lost in the fog. / Tap the screen to read on", Click("Info"));
        Click("Back");
        string picker = Click("Start", run: 1f);
        // The quest picker reached by Start has its own title and the Right (">") and Play
        // buttons.
        Assert.Contains("QuestsTitle: Choose a quest\n", picker);
        Assert.Contains("[Right] >\n[Play] Play\n", picker);
    }
}
