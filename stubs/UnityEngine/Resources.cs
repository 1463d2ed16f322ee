// A plain stand-in for the Unity engine: Resources loaded from a folder, PlayerPrefs and RemoteSettings kept in files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>Stand-in: the folder the game's Resources folders stand for.</summary>
        public static string Root { get; set; }

        public static ResourceRequest LoadAsync(string path)
        {
            return LoadAsync<Object>(path);
        }

        /// <summary>
        /// Finds Root/path.* (the name ignoring case, in the engine's way): a .png/.jpg gives a
        /// Sprite when asked for one, else a Texture2D; any other file a TextAsset with its text;
        /// each named after the file. Nothing of the type asked: asset null. Done next frame.
        /// </summary>
        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            string folder = Path.Combine(Root ?? string.Empty, Path.GetDirectoryName(path) ?? string.Empty), name = Path.GetFileName(path);
            IEnumerable<string> files = Root != null && Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal) : Enumerable.Empty<string>();
            foreach (string file in files.Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)))
            {
                bool image = new[] { ".png", ".jpg", ".jpeg" }.Contains(Path.GetExtension(file).ToLowerInvariant());
                Object asset = !image ? new TextAsset(File.ReadAllText(file)) : typeof(T) == typeof(Sprite) ? new Sprite() : new Texture2D();
                asset.name = Path.GetFileNameWithoutExtension(file);
                if (asset is T) return new ResourceRequest(asset);
            }
            return new ResourceRequest(null);
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation(EngineLoop.Frame + 1);
        }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest(Object asset) : base(EngineLoop.Frame + 1)
        {
            this.asset = asset;
        }

        public Object asset { get; }
    }

    /// <summary>Kept in a JSON file (FilePath), written on every SetString, so a save outlives the process.</summary>
    public static class PlayerPrefs
    {
        private static string s_path;
        private static Dictionary<string, string> s_values;

        /// <summary>Stand-in: the file the preferences live in; null keeps them in memory only.</summary>
        public static string FilePath { get { return s_path; } set { s_path = value; s_values = null; } }

        private static Dictionary<string, string> Values
        {
            get { return s_values ??= File.Exists(s_path) && new FileInfo(s_path).Length > 0 ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(s_path)) : new Dictionary<string, string>(); }
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            if (s_path == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(s_path)));
            File.WriteAllText(s_path, JsonSerializer.Serialize(Values));
        }
    }

    /// <summary>The remote settings service's stand-in: values from a local JSON object file.</summary>
    public static class RemoteSettings
    {
        private static string s_path;
        private static Dictionary<string, JsonElement> s_values;

        /// <summary>Stand-in: the JSON file holding the settings; absent file or key gives the default.</summary>
        public static string FilePath { get { return s_path; } set { s_path = value; s_values = null; } }

        public static bool GetBool(string key, bool defaultValue = false)
        {
            s_values ??= File.Exists(s_path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(s_path)) : new Dictionary<string, JsonElement>();
            return s_values.TryGetValue(key, out JsonElement value) && value.ValueKind is JsonValueKind.True or JsonValueKind.False ? value.GetBoolean() : defaultValue;
        }
    }
}
