// Stand-in for UnityEngine.Input: the keys, mouse and touches of the current frame. The headless
// player's text screen sets them for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        D = 100,
        E = 101,
        V = 118,
        F3 = 284,
        Mouse0 = 323
    }

    public static class Input
    {
        /// <summary>
        /// Keys (mouse button n as Mouse0 + n) pressed in this frame, and those held down.
        /// </summary>
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static int touchCount { get; internal set; }

        /// <summary>
        /// A key or mouse button held, or pressed in this frame (held in the frame it goes down),
        /// or a finger on the screen.
        /// </summary>
        public static bool anyKey
        {
            get { return keysHeld.Count > 0 || keysDown.Count > 0 || touchCount > 0; }
        }

        public static bool anyKeyDown
        {
            get { return keysDown.Count > 0; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return keysHeld.Contains(KeyCode.Mouse0 + button);
        }
    }
}
