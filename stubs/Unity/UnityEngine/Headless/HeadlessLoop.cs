// Stand-in for the Unity player's frame loop: one call to Step is one frame, in Unity's order
// (scene loads, FixedUpdate at 50 Hz, Start, Update, coroutines, tweens, LateUpdate, end of frame,
// destroys). The headless player calls it in real time; a test may call it as fast as it likes.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine.Headless
{
    public static class HeadlessLoop
    {
        private static float _fixedTimeLeft;

        /// <summary>
        /// Whether the game asked to quit (Application.Quit).
        /// </summary>
        public static bool QuitRequested
        {
            get { return Application.quitRequested; }
        }

        /// <summary>
        /// Loads the scene at the start of the next frame, as the player does with its first scene.
        /// </summary>
        public static void LoadFirstScene(string sceneName)
        {
            SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
        }

        /// <summary>
        /// The root objects of the loaded scenes (and those kept by DontDestroyOnLoad).
        /// </summary>
        public static List<GameObject> SceneRoots()
        {
            var roots = new List<GameObject>();
            foreach (var gameObject in GameObject.all)
                if (gameObject.transform.parent == null && !gameObject.isPrefabAsset)
                    roots.Add(gameObject);
            return roots;
        }

        public static void Step(float deltaTime)
        {
            float scaled = deltaTime * Time.timeScale;
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.unscaledTime += deltaTime;
            Time.deltaTime = scaled;
            Time.smoothDeltaTime = Time.smoothDeltaTime == 0f ? scaled : Time.smoothDeltaTime * 0.8f + scaled * 0.2f;
            Time.time += scaled;
            Time.timeSinceLevelLoad += scaled;

            SceneManager.LoadPending();

            _fixedTimeLeft += scaled;
            while (_fixedTimeLeft >= Time.fixedDeltaTime)
            {
                _fixedTimeLeft -= Time.fixedDeltaTime;
                Lifecycle.StartPending();
                Lifecycle.SendToRunning("FixedUpdate");
            }

            Lifecycle.StartPending();
            Lifecycle.SendToRunning("Update");
            Coroutine.ResumeAll("Update");
            DG.Tweening.DOTween.ManualUpdate(scaled, deltaTime);
            Lifecycle.SendToRunning("LateUpdate");
            foreach (var video in Video.VideoPlayer.playing.ToArray())
                video.CheckEnd();
            Coroutine.ResumeAll("EndOfFrame");

            EndOfFrameDestroys();
            InputDriver.EndFrame();
        }

        private static void EndOfFrameDestroys()
        {
            while (Object.pendingDestroys.Count > 0)
            {
                var obj = Object.pendingDestroys[0];
                Object.pendingDestroys.RemoveAt(0);
                Object.DestroyNow(obj);
            }
            foreach (var due in Object.delayedDestroys.ToArray())
            {
                if (due.Value <= Time.time)
                {
                    Object.delayedDestroys.Remove(due);
                    Object.DestroyNow(due.Key);
                }
            }
        }
    }
}
