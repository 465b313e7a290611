using UnityEngine;

namespace game.UI
{
    /// <summary>
    /// A screen or panel of a scene; SceneController is the scene it is shown in.
    /// </summary>
    public abstract class ScreenControllerBase<TScene> : MonoBehaviour where TScene : SceneControllerBase
    {
        public TScene SceneController { get; set; }

        protected virtual void Awake()
        {
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
