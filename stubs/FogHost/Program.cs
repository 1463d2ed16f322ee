// The start: plays Unity's part for the game in a console (a stand-in for the Unity player).
using System;
using System.IO;
using System.Threading;
using UnityEngine;

namespace FogHost
{
    public static class Program
    {
        private const string Help = "commands: click NAME [N], key KEY, wait SECONDS, focus true|false, pause true|false, quit";

        public static int Main(string[] args)
        {
            string prefs = "fog_prefs.json";

            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--prefs") prefs = args[i + 1];
            }

            FogScene.Start(FindResources(), Path.GetFullPath(prefs), Path.Combine(AppContext.BaseDirectory, "remote_settings.json"));
            FogScene.Run(2f);
            Console.WriteLine(FogScene.Screen());
            Console.WriteLine(Help);

            string line;

            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);

                if (words.Length == 0) continue;
                if (words[0] == "quit") break;

                string error = Execute(words);

                if (error != null)
                {
                    Console.WriteLine(error);
                    continue;
                }

                FogScene.Run(1f);
                Console.WriteLine($"> {line}\n{FogScene.Screen()}");
            }

            EngineLoop.Quit();

            return 0;
        }

        // Carries out one command; returns what was wrong with it, or null.
        private static string Execute(string[] words)
        {
            string argument = words.Length > 1 ? words[1] : null;

            switch (words[0])
            {
                case "click":
                    int index = 1;

                    if (argument == null || (words.Length > 2 && !int.TryParse(words[2], out index))) return "usage: click NAME [N]";

                    return FogScene.Click(argument, index) ? null : $"no button to click: {argument} {index}";
                case "key":
                    if (!Enum.TryParse(argument, true, out KeyCode key)) return $"unknown key: {argument}";

                    EngineLoop.PressKey(key);

                    return null;
                case "wait":
                    if (!float.TryParse(argument, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds) || seconds < 0) return "usage: wait SECONDS";

                    // The game's own clock and the wall clock (an ad wait) both move on.
                    for (float time = 0; time < seconds; time += FogScene.FrameTime)
                    {
                        EngineLoop.Step(FogScene.FrameTime);
                        Thread.Sleep((int)(FogScene.FrameTime * 1000));
                    }

                    return null;
                case "focus":
                case "pause":
                    // Focus and pause reach the game only when typed here, unlike the Unity
                    // player, which sends OnApplicationFocus and OnApplicationPause on its own
                    // when the player gains or loses focus or is paused.
                    if (!bool.TryParse(argument, out bool state)) return $"usage: {words[0]} true|false";

                    if (words[0] == "focus") EngineLoop.Focus(state);
                    else EngineLoop.Pause(state);

                    return null;
                default:
                    return $"unknown command: {words[0]} ({Help})";
            }
        }

        // The game's Resources folder: Fog/Resources in this folder or one above it.
        private static string FindResources()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    string path = Path.Combine(dir.FullName, "Fog", "Resources");

                    if (Directory.Exists(path)) return path;
                }
            }

            throw new DirectoryNotFoundException("Fog/Resources not found above the current folder.");
        }
    }
}
