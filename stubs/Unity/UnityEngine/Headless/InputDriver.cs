// Stand-in for the phone's touch screen and keys: the headless player's text screen (or a test)
// presses keys, touches and taps for one frame, and sends pointer and drag events to objects as
// Unity's event system does (to the nearest object up the hierarchy that handles the event).
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Headless
{
    public static class InputDriver
    {
        private static GameObject _pressed;
        private static GameObject _clickTarget;
        private static GameObject _dragged;
        private static PointerEventData _pointer;

        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void Touch(int count)
        {
            Input.touchCount = count;
        }

        /// <summary>
        /// A touch on empty screen: the mouse button goes down and up in this frame.
        /// </summary>
        public static void Tap()
        {
            Input.keysDown.Add(KeyCode.Mouse0);
            Input.keysHeld.Add(KeyCode.Mouse0);
            _releaseAtEndOfFrame = true;
        }

        private static bool _releaseAtEndOfFrame;

        /// <summary>
        /// The object's position on the screen.
        /// </summary>
        public static Vector2 PositionOf(GameObject target)
        {
            return target.transform.position;
        }

        private static PointerEventData NewPointer(Vector2 position)
        {
            Input.mousePosition = position;
            return new PointerEventData(null) { position = position };
        }

        /// <summary>
        /// The nearest object from target upwards with an active handler of type T.
        /// </summary>
        private static GameObject HandlerObject<T>(GameObject target)
        {
            for (var t = target == null ? null : target.transform; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Count > 0)
                    return t.gameObject;
            return null;
        }

        private static List<T> Handlers<T>(GameObject gameObject)
        {
            var found = new List<T>();
            foreach (var component in gameObject.components.ToArray())
            {
                var behaviour = component as Behaviour;
                if (component is T && (behaviour == null || behaviour.isActiveAndEnabled))
                    found.Add((T)(object)component);
            }
            return found;
        }

        private static void Execute<T>(GameObject handlerObject, Action<T> send)
        {
            if (handlerObject == null)
                return;
            foreach (var handler in Handlers<T>(handlerObject))
            {
                try
                {
                    send(handler);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        public static void PointerDown(GameObject target)
        {
            _pointer = NewPointer(PositionOf(target));
            Input.keysDown.Add(KeyCode.Mouse0);
            Input.keysHeld.Add(KeyCode.Mouse0);
            _pressed = HandlerObject<IPointerDownHandler>(target);
            _clickTarget = HandlerObject<IPointerClickHandler>(target);
            Execute<IPointerDownHandler>(_pressed, h => h.OnPointerDown(_pointer));
        }

        /// <summary>
        /// Releases the pointer over target: the pressed object gets pointer up, and a click if the
        /// release is over the object that was pressed and no drag happened.
        /// </summary>
        public static void PointerUp(GameObject target)
        {
            var pointer = target == null ? _pointer : NewPointer(PositionOf(target));
            Input.keysHeld.Remove(KeyCode.Mouse0);
            Execute<IPointerUpHandler>(_pressed, h => h.OnPointerUp(pointer));
            var clickTarget = HandlerObject<IPointerClickHandler>(target);
            if (clickTarget != null && clickTarget == _clickTarget)
                Execute<IPointerClickHandler>(clickTarget, h => h.OnPointerClick(pointer));
            _pressed = null;
            _clickTarget = null;
        }

        public static void Click(GameObject target)
        {
            PointerDown(target);
            PointerUp(target);
        }

        public static void BeginDrag(GameObject target)
        {
            PointerDown(target);
            _clickTarget = null;
            _dragged = HandlerObject<IDragHandler>(target) ?? HandlerObject<IBeginDragHandler>(target);
            var pointer = _pointer;
            Execute<IBeginDragHandler>(HandlerObject<IBeginDragHandler>(target), h => h.OnBeginDrag(pointer));
        }

        public static void DragTo(Vector2 position)
        {
            var pointer = NewPointer(position);
            Execute<IDragHandler>(_dragged, h => h.OnDrag(pointer));
        }

        public static void EndDrag(Vector2 position)
        {
            var pointer = NewPointer(position);
            Execute<IEndDragHandler>(_dragged, h => h.OnEndDrag(pointer));
            _pointer = pointer;
            _dragged = null;
            PointerUp(null);
        }

        internal static void EndFrame()
        {
            Input.keysDown.Clear();
            Input.touchCount = 0;
            if (_releaseAtEndOfFrame)
            {
                Input.keysHeld.Remove(KeyCode.Mouse0);
                _releaseAtEndOfFrame = false;
            }
        }
    }
}
