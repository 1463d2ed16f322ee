/*
 * Checks Player and PlayerManager in a game started through FogGame, using either the small
 * description or the shipped game.json. The tests cover the player serializer round trip and the
 * ClearPlayer reset, how the episode, story, quest and lines follow StoryManager and Quest, the
 * wait timestamp, and automatic saving under the "save" prefs key. Dispose runs FogGame.Quit after
 * each test, which also fails the test if anything was logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Ecs.Property;
using Fog.Model.Lines;
using Fog.Model.Lines.Component;
using Fog.Model.Player;
using Fog.Model.Player.Components;
using Fog.Model.Quests;
using Fog.Model.Stories;
using UnityEngine;
using Xunit;

public class PlayerTests : IDisposable
{
    public void Dispose() => FogGame.Quit();

    /// <summary>
    /// "good" is a float property of the Points component and starts at 2 in the small game.
    /// </summary>
    private static Property<float> Good(Player player)
    {
        return player.Components.Get<Points>().Properties.Get<Property<float>>("good");
    }

    /// <summary>
    /// Builds a line with Id "choice" holding one choose component whose selected item is y, so a
    /// restored player can be checked for that selection.
    /// </summary>
    private static LineDescription Pick(IManager manager)
    {
        var line = new LineDescription();
        new LineDescriptionSerializer(manager.FactoryManager).Deserialize(line, new SerializeDataJson("choice",
            "{\"components\":{\"choose\":{\"type\":\"line_choose\",\"selected_item\":\"y\",\"items\":{\"x\":{\"line\":\"a\"},\"y\":{\"line\":\"b\"}}}}}"));
        return line;
    }

    [Fact]
    public void SaveTextRestoresThePlayerThatClearPlayerReset()
    {
        IManager manager = FogGame.Start(FogGame.Small);
        PlayerManager players = manager.Get<PlayerManager>();
        Player player = players.Player;
        Inventory inventory = player.Components.Get<Inventory>();
        (player.Episode.Value, player.Story.Value, player.Quest.Value, player.TsWait) = ("e", "s", "q", 123);
        player.Episodes.Add("e0");
        player.Quests.Add("q0");
        Good(player).Value = 5;
        inventory.Add("key");
        inventory.Add("letter");
        player.Lines.Add(Pick(manager));
        // The text is captured before clearing so it can be compared with the restored player's
        // text at the end.
        string text = FogGame.ToText(players.PlayerSerializer.Serialize(player));

        players.ClearPlayer();
        // ClearPlayer empties the strings and sets TsWait to 0. It returns good to its starting 2
        // from the description, not to 0.
        Assert.Equal(("", "", "", 0L, 2f), (player.Episode.Value, player.Story.Value, player.Quest.Value, player.TsWait, Good(player).Value));
        Assert.Empty(player.Episodes.Concat(player.Quests).Concat(inventory.Items));
        Assert.Empty(player.Lines);

        // SerializeJsonUtility.From parses the saved text back into the dictionary that
        // SerializeDataJson wraps.
        players.PlayerSerializer.Deserialize(player, new SerializeDataJson("player", SerializeJsonUtility.From(text)));
        Assert.Equal(("e", "s", "q", 123L, 5f), (player.Episode.Value, player.Story.Value, player.Quest.Value, player.TsWait, Good(player).Value));
        Assert.Equal(new[] { "e0", "q0", "key", "letter" }, player.Episodes.Concat(player.Quests).Concat(inventory.Items));
        Assert.Equal(("choice", "y"), (player.Lines.Single().Id, player.Lines[0].Components.Get<LineChooseDescription>("choose").SelectedItem));
        // Serializing the restored player gives identical text, so nothing is lost or reordered in
        // the round trip.
        Assert.Equal(text, FogGame.ToText(players.PlayerSerializer.Serialize(player)));
    }

    [Fact]
    public void PlayerFollowsTheRunningEpisodeStoryQuestAndLines()
    {
        IManager manager = FogGame.Start();
        Player player = manager.Player();
        var stories = manager.Get<StoryManager>();

        // The episode is set at once, but the story only appears after frames run, which is why
        // StepUntil is used.
        stories.StartFirstEpisode();
        Assert.Equal(("episode_1", ""), (player.Episode.Value, player.Story.Value));
        FogGame.StepUntil(() => stories.Story != null);
        Assert.Equal(("story_1", ""), (player.Story.Value, player.Quest.Value));

        // Lines loaded from a save do not outlive the start of a quest.
        player.Lines.Add(new LineDescription());
        stories.Story.StartQuest("quest_gate");
        FogGame.StepUntil(() => stories.Story.Quest != null);
        Quest quest = stories.Story.Quest;
        // The line added just before is gone once the quest has started.
        Assert.Equal(("quest_gate", 0), (player.Quest.Value, player.Lines.Count));

        // With MaxLines at 2, after First and two Next calls the player holds only the lantern and
        // voice lines, the same descriptions as quest.Lines in the same order.
        quest.MaxLines = 2;
        quest.First();
        quest.Next("lantern");
        quest.Next("voice");
        Assert.Equal(new[] { "lantern", "voice" }, player.Lines.Select(line => line.Id));
        Assert.Equal(quest.Lines.Select(line => line.Description), player.Lines);

        stories.Story.StartQuest("quest_market");
        // The wait is for a different quest object, because Quest is still non-null while the old
        // quest is being replaced.
        FogGame.StepUntil(() => stories.Story.Quest != quest);
        Assert.Equal(("quest_market", 0), (player.Quest.Value, player.Lines.Count));

        stories.StopStory();
        // StopStory clears all three ids, including the episode.
        Assert.Equal(("", "", ""), (player.Episode.Value, player.Story.Value, player.Quest.Value));
    }

    [Fact]
    public void WaitLastsTheGivenWholeSecondsUntilStopped()
    {
        Player player = FogGame.Start(FogGame.Small).Player();
        // now is taken before SetWait, so the asserted ranges allow for the clock ticking over in
        // between.
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        player.SetWait(2.5f);
        // 2.5 s becomes whole seconds. TsWait is now + 3, or now + 4 if a second passes between
        // taking now and the call.
        Assert.InRange(player.TsWait, now + 3, now + 4);
        Assert.InRange(player.WaitLeft, 2, 3);
        Assert.True(player.IsNeedToWait);
        // SetWait saves straight away, and the "wait" key holds the same timestamp as TsWait.
        Assert.Equal(player.TsWait, Convert.ToInt64(FogGame.Saved()["wait"]));

        player.StopWait();
        Assert.Equal((0L, 0L, false), (player.TsWait, player.WaitLeft, player.IsNeedToWait));
        Assert.Equal(0L, Convert.ToInt64(FogGame.Saved()["wait"]));

        // A timestamp in the past gives a WaitLeft of 0, not a negative number, and no wait.
        player.TsWait = now - 5;
        Assert.Equal((0L, false), (player.WaitLeft, player.IsNeedToWait));
    }

    [Fact]
    public void EveryTrackedChangeIsSavedButNothingIsWhileRebuilding()
    {
        IManager manager = FogGame.Start(FogGame.Small);
        PlayerManager players = manager.Get<PlayerManager>();
        Player player = players.Player;
        // Nothing is in the prefs file until the first tracked change.
        Assert.Null(FogGame.Saved());

        player.Quests.Add("q1");
        player.Episodes.Add("e1");
        player.Story.Value = "s1";
        Dictionary<string, object> saved = FogGame.Saved();
        // Each list addition and the story change is saved: quests, then episodes, then story.
        Assert.Equal(new object[] { "q1", "e1", "s1" }, ((List<object>)saved["quests"]).Concat((List<object>)saved["episodes"]).Append(saved["story"]));

        // Points and items are saved with the next tracked change, as a line is added after it applies them.
        Good(player).Value = 4;
        player.Components.Get<Inventory>().Add("key");
        LineDescription line = Pick(manager);
        player.Lines.Add(line);
        saved = FogGame.Saved();
        var components = (Dictionary<string, object>)saved["components"];
        // The points component is saved as a dictionary keyed by property name, here "good" = 4.
        Assert.Equal(4f, Convert.ToSingle(((Dictionary<string, object>)components["points"])["good"]));
        Assert.Equal(new object[] { "key" }, (List<object>)((Dictionary<string, object>)components["inventory"])["items"]);
        // Saved lines form a dictionary keyed by line id.
        Assert.Equal(new[] { "choice" }, ((Dictionary<string, object>)saved["lines"]).Keys);

        player.Lines.Remove(line);
        // Removing the last line saves a player with no "lines" key at all, and Clear at 323 does
        // the same.
        Assert.False(FogGame.Saved().ContainsKey("lines"));
        player.Lines.Add(line);
        player.Lines.Clear();
        Assert.False(FogGame.Saved().ContainsKey("lines"));

        // A save holding only quests, which lets the test show how missing keys are handled on
        // load.
        const string save = "{\"quests\":[\"a\"]}";
        PlayerPrefs.SetString("save", save);
        players.LoadPlayer();
        // LoadPlayer fills keys absent from the save with their defaults: an empty story and good
        // back at 2.
        Assert.Equal(("a", "", 2f), (player.Quests.Single(), player.Story.Value, Good(player).Value));
        players.ClearPlayer();
        // Neither LoadPlayer nor ClearPlayer writes to the prefs, so the stored save string is
        // unchanged.
        Assert.Equal(save, PlayerPrefs.GetString("save"));
    }
}
