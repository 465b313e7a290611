// Stand-in for UnityEngine.UI's layout parts: LayoutGroup, GridLayoutGroup, LayoutElement,
// ScrollRect and CanvasScaler. Nothing is laid out headless; their settings are kept.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : MonoBehaviour
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint
        {
            Flexible = 0,
            FixedColumnCount = 1,
            FixedRowCount = 2
        }

        public Vector2 cellSize = new Vector2(100f, 100f);
        public Vector2 spacing;
        public Constraint constraint;
        public int constraintCount = 2;
    }

    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : MonoBehaviour
    {
        public float preferredWidth = -1f;
        public float preferredHeight = -1f;
    }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;

        /// <summary>
        /// The scroll position, 0..1 on each axis.
        /// </summary>
        public Vector2 normalizedPosition;
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : MonoBehaviour
    {
        public Vector2 referenceResolution = new Vector2(800f, 600f);
        public float matchWidthOrHeight;
    }
}
