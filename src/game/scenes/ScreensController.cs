using UnityEngine;
using game.UI;

namespace game.scenes
{
    /// <summary>
    /// Shows one screen at a time in the scene's screen container: the screen's prefab (named in
    /// the inspector per screen type) is loaded from Resources, and the old screen is destroyed.
    /// </summary>
    public class ScreensController : MonoBehaviour
    {
        [SerializeField]
        private ScreenPrefab[] _screens;

        public GameObject CurrentScreen { get; private set; }

        public Screens CurrentScreenType { get; private set; }

        /// <summary>
        /// Synchronous: CurrentScreen is the new screen when it returns. The screen gets its
        /// SceneController before its OnEnable runs.
        /// </summary>
        public void ChangeScreen<TScene>(Screens screen) where TScene : SceneControllerBase
        {
            var prefab = Resources.Load<GameObject>(GetPrefabName(screen));
            var scene = FindObjectOfType<TScene>();

            if (CurrentScreen != null)
                Destroy(CurrentScreen);

            prefab.SetActive(false);
            CurrentScreen = Instantiate(prefab, scene.ScreenContainer);
            prefab.SetActive(true);
            CurrentScreenType = screen;

            foreach (var controller in CurrentScreen.GetComponents<ScreenControllerBase<TScene>>())
                controller.SceneController = scene;
            CurrentScreen.SetActive(true);
        }

        private string GetPrefabName(Screens screen)
        {
            foreach (var screenPrefab in _screens)
            {
                if (screenPrefab.Type == screen)
                    return screenPrefab.PrefabName;
            }
            return screen.ToString();
        }
    }
}
