// Stand-in for UnityEngine.RectTransform and RectTransformUtility: the Transform of a UI object,
// with anchors, pivot and size kept as stored values.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        private Vector2 ParentSize
        {
            get
            {
                var p = parent as RectTransform;
                return p == null ? Vector2.zero : p.rect.size;
            }
        }

        /// <summary>
        /// The rectangle in local space: the anchors' share of the parent's size plus sizeDelta,
        /// placed around the pivot.
        /// </summary>
        public Rect rect
        {
            get
            {
                Vector2 parentSize = ParentSize;
                float width = parentSize.x * (anchorMax.x - anchorMin.x) + sizeDelta.x;
                float height = parentSize.y * (anchorMax.y - anchorMin.y) + sizeDelta.y;
                return new Rect(-pivot.x * width, -pivot.y * height, width, height);
            }
        }

        /// <summary>
        /// Where the anchors put the pivot in the parent's space; the local position is this
        /// point plus anchoredPosition.
        /// </summary>
        private Vector2 AnchorReference
        {
            get
            {
                var p = parent as RectTransform;
                if (p == null)
                    return Vector2.zero;
                Rect parentRect = p.rect;
                float ax = anchorMin.x + (anchorMax.x - anchorMin.x) * pivot.x;
                float ay = anchorMin.y + (anchorMax.y - anchorMin.y) * pivot.y;
                return new Vector2(parentRect.x + ax * parentRect.width, parentRect.y + ay * parentRect.height);
            }
        }

        public Vector2 anchoredPosition
        {
            get { return (Vector2)localPosition - AnchorReference; }
            set
            {
                Vector2 p = value + AnchorReference;
                localPosition = new Vector3(p.x, p.y, localPosition.z);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 parentSize = ParentSize;
            if (axis == Axis.Horizontal)
                sizeDelta.x = size - parentSize.x * (anchorMax.x - anchorMin.x);
            else
                sizeDelta.y = size - parentSize.y * (anchorMax.y - anchorMin.y);
        }

        /// <summary>
        /// The four corners in world space, clockwise from the bottom left.
        /// </summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            Vector3 scale = lossyScale;
            Vector3 origin = position;
            fourCornersArray[0] = origin + new Vector3(r.x * scale.x, r.y * scale.y, 0);
            fourCornersArray[1] = origin + new Vector3(r.x * scale.x, (r.y + r.height) * scale.y, 0);
            fourCornersArray[2] = origin + new Vector3((r.x + r.width) * scale.x, (r.y + r.height) * scale.y, 0);
            fourCornersArray[3] = origin + new Vector3((r.x + r.width) * scale.x, r.y * scale.y, 0);
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// The screen point in the rectangle's local space. The headless screen has no
        /// perspective: a screen point is a world point, whatever the camera.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 scale = rect.lossyScale;
            Vector3 offset = (Vector3)screenPoint - rect.position;
            localPoint = new Vector2(scale.x == 0 ? 0 : offset.x / scale.x, scale.y == 0 ? 0 : offset.y / scale.y);
            return true;
        }
    }
}
