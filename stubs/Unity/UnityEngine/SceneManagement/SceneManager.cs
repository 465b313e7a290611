// Stand-in for UnityEngine.SceneManagement.SceneManager: which scenes are loaded. Loading one
// alone destroys the roots of the others (but those kept by DontDestroyOnLoad); unloading destroys
// its roots.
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

        /// <summary>
        /// The scene new GameObjects go to.
        /// </summary>
        internal static string activeScene = "";

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                DestroyRoots(root => !root.keptOnLoad);
                loadedScenes.Clear();
                activeScene = sceneName;
            }
            loadedScenes.Add(sceneName);
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            DestroyRoots(root => root.scene == sceneName && !root.keptOnLoad);
            loadedScenes.Remove(sceneName);
            var operation = new AsyncOperation();
            operation.Finish();
            return operation;
        }

        private static void DestroyRoots(System.Predicate<GameObject> match)
        {
            foreach (var gameObject in GameObject.all.ToArray())
                if (gameObject.transform.parent == null && match(gameObject))
                    Object.Destroy(gameObject);
        }
    }
}
