// A plain stand-in for Unity Ads: nothing is shown; a show reports its result on the next frame.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed, Skipped, Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>Stand-in: what Initialize was given (ready once that is a game id).</summary>
        public static string GameId { get; private set; }
        public static bool TestMode { get; private set; }
        /// <summary>Stand-in: the result a show of a ready ad reports (one not ready reports Failed).</summary>
        public static ShowResult Result { get; set; } = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode)
        {
            GameId = gameId;
            TestMode = testMode;
        }

        public static bool IsReady()
        {
            return !string.IsNullOrEmpty(GameId);
        }

        public static void Show(ShowOptions options)
        {
            ShowResult result = IsReady() ? Result : ShowResult.Failed;
            EngineLoop.Later(() => options?.resultCallback?.Invoke(result));
        }

        internal static void Reset()
        {
            GameId = null;
            TestMode = false;
            Result = ShowResult.Finished;
        }
    }
}
