using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Fog.Model.Player;
using Fog.Model.Player.Components;
using FogHost;
using UnityEngine;
using Xunit;

/// <summary>Plays the game as the host starts it: FogScene over the shipped data and a prefs file
/// of its own per game; frames are stepped and buttons pressed as a player would.</summary>
internal static class Session
{
    public static readonly string Remote = Path.Combine(FogGame.Repo, "stubs", "FogHost", "remote_settings.json");
    public static string Prefs;

    public static T Get<T>() => FogScene.Game.Game.Manager.Get<T>();
    public static Player Player => Get<PlayerManager>().Player;
    public static IEnumerable<string> Items => Player.Components.Get<Inventory>().Items.AsList();

    /// <summary>A first start of the program with no saved progress; returns the main menu.</summary>
    public static string New(string remote = null, float run = 1.5f)
    {
        if (Prefs != null) File.Delete(Prefs);
        Prefs = Path.GetTempFileName();
        File.Delete(Prefs);
        return Restart(remote, run);
    }

    /// <summary>Quits the program and starts it again over the same prefs file.</summary>
    public static string Restart(string remote = null, float run = 1.5f)
    {
        EngineLoop.Quit();
        FogScene.Start(FogGame.Data, Prefs, remote ?? Remote);
        return Run(run);
    }

    /// <summary>Restarts the program over a save holding the given player.</summary>
    public static string Save(string player)
    {
        File.WriteAllText(Prefs, JsonSerializer.Serialize(new Dictionary<string, string> { ["save"] = player }));
        return Restart();
    }

    /// <summary>A new game: Start pressed; returns the first story's quest picker.</summary>
    public static string Begin(string remote = null)
    {
        New(remote);
        return Click("Start", run: 1f);
    }

    /// <summary>Presses the button (it must be there), runs frames, returns the screen.</summary>
    public static string Click(string name, int index = 1, float run = 0.2f)
    {
        if (!FogScene.Click(name, index)) Assert.Fail($"no button {name} {index} on:\n{FogScene.Screen()}");
        return Run(run);
    }

    public static string Key()
    {
        EngineLoop.PressKey(KeyCode.Escape);
        return Run(0.1f);
    }

    public static string Run(float seconds)
    {
        FogScene.Run(seconds);
        return FogScene.Screen();
    }

    public static int Count(string screen, string part) => screen.Split('\n').Count(l => l.StartsWith(part));

    /// <summary>From the picker: Play (after Right pressed n times), the background closed.</summary>
    public static string Play(int right = 0)
    {
        for (int i = 0; i < right; i++) Click("Right");
        Click("Play", run: 2f);
        return Click("Close", run: 0.7f);
    }

    /// <summary>Taps the screen n times, each after a line_to_quests delay would be over.</summary>
    public static string Tap(int n = 1)
    {
        string screen = null;
        for (int i = 0; i < n; i++) screen = Click("Screen", run: 0.6f);
        return screen;
    }

    /// <summary>From the first picker: The Gate up to its ad line ("Call back" picked).</summary>
    public static string ToAd()
    {
        Play();
        Tap(2);
        Click("Choice");
        return Tap();
    }

    /// <summary>From the first picker: The Gate played, the ad watched; The Market is left.</summary>
    public static string Gate()
    {
        ToAd();
        Click("Watch");
        return Tap(2);
    }

    /// <summary>After Gate: The Market, picking the nth option; story_2 (The Harbour) follows.</summary>
    public static string Market(int choice = 1)
    {
        Play();
        Tap(3);
        Click("Choice", choice);
        return Tap(2);
    }

    /// <summary>After Market: The Harbour; episode 2 (The Lighthouse) follows.</summary>
    public static string Harbour()
    {
        Play();
        return Tap(4);
    }
}
