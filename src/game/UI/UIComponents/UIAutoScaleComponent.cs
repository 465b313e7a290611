/*
 * Each frame, rescales its RectTransform uniformly. The authored scale is divided by _scale and by
 * the SceneView's x scale, then multiplied by the UIComponentsManager width or height ratio chosen
 * by _type. Awake finds the manager and SceneView, and Start records the authored x scale once as
 * the base.
 */
using UnityEngine;

namespace game.UI.UIComponents
{
    public class UIAutoScaleComponent : MonoBehaviour
    {
        [SerializeField]
        private float _scale;

        [SerializeField]
        private UIAutoScaleComponentType _type;

        private UIComponentsManager _uiManager;
        private SceneView _uiCanvas;
        private RectTransform _rect;
        private float _baseScale;

        /// <summary>
        /// Falls back to 1 when no SceneView was found or it has no RectTransform, so the division
        /// below then has no effect.
        /// </summary>
        private float UICanvasScale
        {
            get
            {
                if (_uiCanvas != null && _uiCanvas.GetComponent<RectTransform>() != null)
                {
                    return _uiCanvas.GetComponent<RectTransform>().localScale.x;
                }
                else
                {
                    return 1.0f;
                }
            }
        }

        private void Awake()
        {
            _uiManager = FindObjectOfType<UIComponentsManager>();
            _uiCanvas = FindObjectOfType<SceneView>();
        }

        private void Start()
        {
            _rect = GetComponent<RectTransform>();
            _baseScale = _rect.localScale.x;
        }

        private void UpdateGameObject()
        {
            // Example: base 1, _scale 2 and canvas scale 0.5 give (1 / 2) / 0.5 = 1, which is then
            // multiplied by RatioW or RatioH; any other _type value applies no ratio.
            float newScale = (_baseScale / _scale) / UICanvasScale;

            if (_type == UIAutoScaleComponentType.Width)
            {
                newScale *= _uiManager.RatioW;
            }
            else if(_type == UIAutoScaleComponentType.Height)
            {
                newScale *= _uiManager.RatioH;
                Debug.Log(_uiManager.RatioH);
            }

            // One value goes to x, y and z, so the object is scaled uniformly whatever its
            // authored y and z were.
            _rect.localScale = new Vector3(newScale, newScale, newScale);
        }

        private void Update()
        {
            UpdateGameObject();
        }
    }
}
