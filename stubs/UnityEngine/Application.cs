// A plain stand-in for the Unity engine: the application's facts, its log and opened URLs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static string version { get { return "1.0"; } }
        public static bool isEditor { get { return false; } }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>Stand-in: the URLs the game asked to open, for the host to show.</summary>
        public static List<string> OpenedURLs { get; } = new List<string>();

        public static void OpenURL(string url)
        {
            OpenedURLs.Add(url);
        }

        // A failing handler must not break the loop that logged; it is written to stderr instead.
        internal static void Log(string condition, string stackTrace, LogType type)
        {
            try { logMessageReceived?.Invoke(condition, stackTrace, type); }
            catch (Exception e) { Console.Error.WriteLine("Log handler failed: " + e); }
        }

        internal static void Reset()
        {
            logMessageReceived = null;
            OpenedURLs.Clear();
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild { get { return false; } }

        public static void LogError(object message)
        {
            Application.Log(message?.ToString(), Environment.StackTrace, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Application.Log($"{exception.GetType().Name}: {exception.Message}", exception.StackTrace ?? string.Empty, LogType.Exception);
        }
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public enum RuntimePlatform
    {
        LinuxPlayer = 13,
    }
}
