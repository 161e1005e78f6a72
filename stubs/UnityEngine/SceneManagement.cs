// Stand-in for Unity's UnityEngine.SceneManagement (the engine is not rebuilt): a scene is a builder the
// host registers by name. LoadScene/LoadSceneAsync are carried out at the end of the frame: what is not
// kept by DontDestroyOnLoad is destroyed and the builder makes the new scene's objects.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
    }

    public struct Scene
    {
        internal Scene(string name) { this.name = name; }

        public string name { get; }
    }

    public static partial class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;
        internal static string activeSceneName = "";

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void AddBuilder(string sceneName, Action build) => builders[sceneName] = build;

        public static Scene GetActiveScene() => new Scene(activeSceneName);

        public static void LoadScene(string sceneName)
        {
            if (!Known(sceneName)) return;
            pending = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Known(sceneName)) return null;
            pending = sceneName;
            return new AsyncOperation();
        }

        static bool Known(string sceneName)
        {
            if (sceneName != null && builders.ContainsKey(sceneName)) return true;
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
            return false;
        }

        // End of frame (Engine.Step).
        internal static void RunPendingLoad()
        {
            if (pending == null) return;
            string sceneName = pending;
            pending = null;
            Engine.LoadSceneNow(sceneName, builders[sceneName]);
            sceneLoaded?.Invoke(new Scene(sceneName), LoadSceneMode.Single);
        }

        internal static void Clear()
        {
            pending = null;
            activeSceneName = "";
            sceneLoaded = null;
        }
    }
}
