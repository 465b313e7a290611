/*
 * Reports a horizontal drag over its object as a swipe. OnBeginDrag keeps the start point, and
 * OnEndDrag measures only the x distance. A long enough drag raises the static onSwipe with its
 * direction.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace game.UI.swipe
{
    /// <summary>
    /// Turns a horizontal drag over its object into a swipe to the left or right.
    /// </summary>
    public class SwipeDetector : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public static event Action<SwipeData> onSwipe;

        [SerializeField]
        private float _minDistance = 50f;

        private Vector2 _startPosition;

        public void OnBeginDrag(PointerEventData eventData)
        {
            _startPosition = eventData.position;
        }

        public void OnDrag(PointerEventData eventData)
        {
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            var endPosition = eventData.position;
            float distance = endPosition.x - _startPosition.x;
            // Vertical movement is ignored. For example, with _minDistance 50, a drag from x 300
            // to x 260 moves −40 and is dropped. A drag to x 220 moves −80 and is a left swipe.
            if (Mathf.Abs(distance) < _minDistance || onSwipe == null)
                return;

            var data = new SwipeData();
            data.startPosition = _startPosition;
            data.endPosition = endPosition;
            data.direction = distance < 0 ? SwipeDirection.Left : SwipeDirection.Right;
            onSwipe(data);
        }
    }
}
