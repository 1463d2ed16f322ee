using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize.Json;
using Fog.Model.Items;
using Fog.Model.Player;
using Fog.Model.Systems;
using UnityEngine;
using Xunit;

/// <summary>Starts Fog's game as GameComponent does and steps it as the engine does.</summary>
internal static class FogGame
{
    /// <summary>A game with only a story manager and a player: good starts at 2, its status has
    /// states at 3 ("b", listed first) and 1 ("a").</summary>
    public const string Small = @"{""elements"":{""story"":{""type"":""story_manager""},""player"":{""type"":""player_manager"",""player"":{""components"":{
        ""points"":{""type"":""points"",""first"":{""property"":""good"",""states"":{""b"":{""name"":""s_b"",""value"":3},""a"":{""name"":""s_a"",""value"":1}}},
          ""second"":{""property"":""bad""},""properties"":{""good"":{""value"":2},""bad"":{""value"":0}}},
        ""inventory"":{""type"":""inventory""}}}}}}";

    public static readonly string Repo = FindRepo();
    public static readonly string Data = Path.Combine(Repo, "Fog", "Resources");

    public static string PrefsFile;
    private static string s_log;

    public static FactoryManager Factories()
    {
        var factories = new FactoryManager();
        factories.AddFactories(new[] { typeof(ItemManager).Assembly });
        return factories;
    }

    /// <summary>Resets the engine, points it at the shipped data and a fresh prefs file, and
    /// initializes a game from the given description (the shipped game.json by default).</summary>
    public static IManager Start(string description = null)
    {
        EngineLoop.Reset();
        s_log = null;
        Application.logMessageReceived += (condition, trace, type) => s_log += type + " " + condition + "\n";
        UnityEngine.Resources.Root = Data;
        PlayerPrefs.FilePath = PrefsFile = Path.Combine(Path.GetTempPath(), "fog-" + Guid.NewGuid().ToString("N") + ".json");
        var host = new GameObject("game");
        host.SetActive(false);
        var component = host.AddComponent<GameComponent>();
        component.Description = new TextAsset(description ?? File.ReadAllText(Path.Combine(Data, "game.json"))) { name = "game" };
        host.SetActive(true);
        return component.Game.Manager;
    }

    /// <summary>Quits the program as the host does, leaving no live game or prefs file behind;
    /// fails when anything was logged since the start (a script's exception goes to the log).</summary>
    public static void Quit()
    {
        EngineLoop.Quit();
        File.Delete(PrefsFile);
        Assert.Null(s_log);
    }

    /// <summary>Steps frames (0.1 s each) until the condition holds; fails after 10 s.</summary>
    public static void StepUntil(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++)
            EngineLoop.Step(0.1f);

        Assert.True(condition());
    }

    public static Player Player(this IManager manager)
    {
        return manager.Get<PlayerManager>().Player;
    }

    public static string ToText(SerializeDataJson data)
    {
        return SerializeJsonUtility.To(data.Dictionary, new StringBuilder());
    }

    /// <summary>The player as PlayerManager last saved it in the prefs file; null when never saved.</summary>
    public static Dictionary<string, object> Saved()
    {
        if (!File.Exists(PrefsFile)) return null;
        var prefs = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(PrefsFile));
        return prefs.TryGetValue("save", out string save) ? SerializeJsonUtility.From(save) : null;
    }

    private static string FindRepo()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "Fog.sln"))) dir = dir.Parent;
        return dir.FullName;
    }
}
