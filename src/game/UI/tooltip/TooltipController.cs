using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI.tooltip
{
    /// <summary>
    /// A hint bubble: its text, the side its corner points to, and how long it stays shown.
    /// </summary>
    public class TooltipController : MonoBehaviour
    {
        public enum TooltipDirection
        {
            TOP,
            BOTTOM,
            LEFT,
            RIGHT
        }

        [SerializeField]
        private TextMeshProUGUI _text;

        [SerializeField]
        private TextMeshProUGUI _taptipText;

        [SerializeField]
        private Image _bottomCorner;

        public TextMeshProUGUI TaptipText => _taptipText;

        public Image BottomCorner => _bottomCorner;

        public void SetText(string text)
        {
            _text.text = text;
        }

        /// <summary>
        /// Turns the corner to the given side of the bubble.
        /// </summary>
        public void SetDirection(TooltipDirection direction)
        {
            float angle = 0f;
            switch (direction)
            {
                case TooltipDirection.TOP: angle = 180f; break;
                case TooltipDirection.LEFT: angle = -90f; break;
                case TooltipDirection.RIGHT: angle = 90f; break;
            }
            _bottomCorner.rectTransform.localEulerAngles = new Vector3(0f, 0f, angle);
        }

        /// <summary>
        /// Shows the tooltip and hides it after the given seconds; showing again restarts the time.
        /// </summary>
        public void Show(float seconds)
        {
            gameObject.SetActive(true);
            StopAllCoroutines();
            StartCoroutine(HideAfter(seconds));
        }

        public void Hide()
        {
            StopAllCoroutines();
            gameObject.SetActive(false);
        }

        private IEnumerator HideAfter(float seconds)
        {
            yield return new WaitForSeconds(seconds);
            gameObject.SetActive(false);
        }
    }
}
