// Stand-in for UnityEngine.UI's graphics: Graphic, MaskableGraphic, Image, RawImage, Text and Mask.
// Nothing is drawn; what they would show is kept.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Material material;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        private Sprite _overrideSprite;
        private float _fillAmount = 1f;

        /// <summary>
        /// The sprite shown instead of sprite while set.
        /// </summary>
        public Sprite overrideSprite
        {
            get { return _overrideSprite != null ? _overrideSprite : sprite; }
            set { _overrideSprite = value; }
        }

        public float fillAmount
        {
            get { return _fillAmount; }
            set { _fillAmount = Mathf.Clamp01(value); }
        }

        /// <summary>
        /// Sizes the rectangle to the shown sprite's pixel size.
        /// </summary>
        public void SetNativeSize()
        {
            var shown = overrideSprite;
            if (shown == null)
                return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = shown.rect.size;
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    [RequireComponent(typeof(RectTransform))]
    public class Mask : MonoBehaviour
    {
    }
}
