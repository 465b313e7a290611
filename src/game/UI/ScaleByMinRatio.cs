/*
 * Once at Start, scales its RectTransform uniformly to _scale when the screen's width-to-height
 * ratio is below _ratio.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.UI
{
    public class ScaleByMinRatio : MonoBehaviour
    {
        [SerializeField]
        private float _ratio;

        [SerializeField]
        private float _scale;

        private RectTransform _rect;

        private void Start()
        {
            _rect = GetComponent<RectTransform>();

            float width = Screen.width;
            float height = Screen.height;
            // For example, 1024x768 gives about 1.33, so with _ratio 1.5 the scale is applied,
            // while 1920x1080 gives about 1.78 and the element is left unchanged; resizes after
            // Start are not checked.
            float ratio = width / height;

            if(ratio < _ratio)
            {
                _rect.localScale = new Vector3(_scale, _scale, 1f);
            }
        }
    }
}
