// A plain stand-in for the Unity engine's scene loading: a scene is a loader the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single, Additive
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> Loaders = new Dictionary<string, Action>();

        /// <summary>Stand-in: the loader builds the scene's objects (they wake as they are made).</summary>
        public static void Register(string path, Action loader)
        {
            Loaders[path] = loader;
        }

        /// <summary>
        /// Runs the registered loader in the next frame; the operation is done once it has run.
        /// Scenes are only ever added (Single does not unload the others here). An unknown scene
        /// logs an error and gives null, as in the engine.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!Loaders.TryGetValue(sceneName, out Action loader))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var operation = new AsyncOperation(int.MaxValue);
            EngineLoop.Later(() =>
            {
                try { loader(); }
                finally { operation.doneFrame = EngineLoop.Frame; }
            });
            return operation;
        }
    }
}
