// Stand-in for UnityEngine.Canvas, CanvasGroup and Camera: the root of a UI, a group's fade and
// raycast switch, and the camera that shows the screen.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera on an active object (there are no tags headless).
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (var gameObject in GameObject.all)
                {
                    var camera = gameObject.GetComponent<Camera>();
                    if (camera != null && camera.isActiveAndEnabled)
                        return camera;
                }
                return null;
            }
        }

        /// <summary>
        /// The camera fills the screen: a screen point in pixels becomes 0..1 of its width and height.
        /// </summary>
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }
}
