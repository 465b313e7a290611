/*
 * Base for UI adjustments that depend on the device layout. In Awake each component finds the
 * scene's UIComponentsManager and SceneView, reads the active layout, picks the serialized option
 * whose Layout matches, and passes it to UpdateGameObject for the subclass to apply. The manager
 * must be in the scene, since its Layout is read with no null check. Subclasses that override
 * Awake must call base.Awake for any of this to happen.
 */
using UnityEngine;

namespace game.UI.UIComponents
{
    public abstract class UIComponent<TOption> : MonoBehaviour where TOption : UIComponentOption
    {
        [SerializeField]
        protected TOption[] _options;

        protected UIDeviceLayout Layout
        {
            get { return _layout; }
        }

        protected TOption CurrentOption
        {
            get { return _currentOption; }
        }

        protected float UICanvasScale
        {
            get
            {
                // Falls back to a scale of 1 when there is no canvas or no RectTransform; only the
                // x scale is used.
                if (_uiCanvas != null && _uiCanvas.GetComponent<RectTransform>() != null)
                {
                    return _uiCanvas.GetComponent<RectTransform>().localScale.x;
                }
                else
                {
                    return 1;
                }
            }
        }

        private UIComponentsManager _uiManager;
        private SceneView _uiCanvas;
        private UIDeviceLayout _layout;
        private TOption _currentOption;

        protected virtual void UpdateGameObject(TOption option)
        {
        }

        protected virtual void Awake()
        {
            _uiManager = FindObjectOfType<UIComponentsManager>();
            _uiCanvas = FindObjectOfType<SceneView>();
            _layout = _uiManager.Layout;
            CheckOptions();
        }

        protected virtual void Start()
        {
        }

        private void CheckOptions()
        {
            GetOption();
            if (_currentOption != null)
            {
                UpdateGameObject(_currentOption);
            }
        }

        private void GetOption()
        {
            // If several options share a layout, the last match wins. With no match,
            // UpdateGameObject is not called and the object stays as authored.
            foreach (var option in _options)
            {
                if (option.Layout == Layout)
                {
                    _currentOption = option;
                }
            }
        }
    }
}
