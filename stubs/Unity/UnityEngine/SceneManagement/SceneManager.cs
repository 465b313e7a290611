// Stand-in for UnityEngine.SceneManagement.SceneManager: scenes are built by the builders the
// headless player registers (Headless.Scenes). Loading one alone, at the start of the next frame,
// destroys the roots of the others (but those kept by DontDestroyOnLoad); unloading destroys its
// roots at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public static class SceneManager
    {
        internal static readonly List<string> loadedScenes = new List<string>();
        internal static readonly List<KeyValuePair<string, LoadSceneMode>> pendingLoads = new List<KeyValuePair<string, LoadSceneMode>>();

        /// <summary>
        /// The scene new GameObjects go to.
        /// </summary>
        internal static string activeScene = "";

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            pendingLoads.Add(new KeyValuePair<string, LoadSceneMode>(sceneName, mode));
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            DestroyRoots(root => root.scene == sceneName && !root.keptOnLoad);
            loadedScenes.Remove(sceneName);
            var operation = new AsyncOperation();
            operation.Finish();
            return operation;
        }

        /// <summary>
        /// Carries out the loads asked for since the last frame.
        /// </summary>
        internal static void LoadPending()
        {
            while (pendingLoads.Count > 0)
            {
                var load = pendingLoads[0];
                pendingLoads.RemoveAt(0);
                Action build;
                if (!Headless.Scenes.builders.TryGetValue(load.Key, out build))
                {
                    Debug.LogError("Scene '" + load.Key + "' couldn't be loaded because it has not been added to the build settings");
                    continue;
                }
                if (load.Value == LoadSceneMode.Single)
                {
                    foreach (var gameObject in GameObject.all.ToArray())
                        if (gameObject.transform.parent == null && !gameObject.keptOnLoad)
                            Object.DestroyNow(gameObject);
                    loadedScenes.Clear();
                    activeScene = load.Key;
                    Time.timeSinceLevelLoad = 0f;
                }
                loadedScenes.Add(load.Key);
                string previous = activeScene;
                activeScene = load.Key;
                Console.WriteLine("[scene] " + load.Key);
                build();
                activeScene = load.Value == LoadSceneMode.Single ? load.Key : previous;
            }
        }

        private static void DestroyRoots(Predicate<GameObject> match)
        {
            foreach (var gameObject in GameObject.all.ToArray())
                if (gameObject.transform.parent == null && match(gameObject))
                    Object.Destroy(gameObject);
        }
    }
}

namespace UnityEngine.Headless
{
    /// <summary>
    /// The scenes of the build: each name with the code that makes its root objects.
    /// </summary>
    public static class Scenes
    {
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }
    }
}
