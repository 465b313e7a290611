using UnityEngine;
using UnityEngine.SceneManagement;

namespace game.scenes {
    /// <summary>
    /// Class to load scenes.
    /// </summary>
    public static class SceneController {
        private static string _currentScene;

        public static string CurrentScene {
            get { return _currentScene; }
            private set { _currentScene = value; }
        }

        /// <summary>
        /// Loads scene
        /// </summary>
        /// <param name="sceneName"></param>
        /// <param name="unloadCurrent">If true - unloads current scene</param>
        public static void loadScene(string sceneName, bool unloadCurrent = false) {
            // With Single mode the load replaces all loaded scenes anyway; this first unloads the
            // tracked scene asynchronously.
            if (unloadCurrent) {
                unloadCurrentScene();
            }

            LoadScene(sceneName, LoadSceneMode.Single);
        }

        /// <summary>
        /// Unloads current scene and loads the scene.
        /// </summary>
        /// <param name="sceneName"></param>
        public static void loadSceneAdditive(string sceneName) {
            // Always unloads first, then loads in Single mode, the same as loadScene with
            // unloadCurrent true.
            unloadCurrentScene();
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        /// <summary>
        /// Unloads current scene, if has.
        /// </summary>
        public static void unloadCurrentScene() {
            Debug.Log("unloadCurrentScene");

            if (!string.IsNullOrEmpty(CurrentScene)) {
                Debug.Log("scene " + CurrentScene);
                // The unload is asynchronous and is not awaited.
                SceneManager.UnloadSceneAsync(CurrentScene);
                // Cleared so a second call does nothing until another scene is loaded.
                _currentScene = null;
            }
        }

        /// <summary>
        /// Every load goes through here. Open dialogs are disposed before the scene is replaced.
        /// </summary>
        private static void LoadScene(string sceneName, LoadSceneMode loadMode) {
            Game.Instance.UIManager.DisposeDialogs();
            SceneManager.LoadScene(sceneName, loadMode);
            // Recorded so unloadCurrentScene knows what to unload.
            CurrentScene = sceneName;
            Resources.UnloadUnusedAssets(); // free RAM by unloading unused assets and calling the garbage collector 
            System.GC.Collect();
        }
    }
}
