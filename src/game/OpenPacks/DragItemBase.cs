/*
 * Lets a UI element be dragged inside its parent rect and tweened to world targets. A drag starts
 * only if a BeginDrag subscriber returns true; the start position and the pointer offset are
 * recorded then. Each drag event tweens toward the pointer plus that offset and clamps the element
 * to its parent. While a MoveToTarget tween plays, new drags and drag ends are ignored.
 */
using DG.Tweening;
using game.UI.core;
using game.utils;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.OpenPacks
{
    public abstract class DragItemBase : UIController, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public event Func<DragItemBase, bool> BeginDrag;
        public event Action<DragItemBase> EndDrag;

        private Vector2 _beginDragAnchoredPosition;
        private Tween _currentTween;
        private Action _onCompleteMoveCallback;
        private Vector3 _beginDragWorldPosition;
        private Vector2 _localPointerDelta;
        readonly float _lerpPositionTime = 0.1f;
        readonly float _moveToStartDragTime = 0.3f;

        /// <summary>
        /// Only tweens started by MoveToTarget count here; the short follow tweens started in
        /// OnDrag are not stored.
        /// </summary>
        private bool IsMovingToTarget => _currentTween != null && _currentTween.IsPlaying();
        private RectTransform ParentRect => RectTransform.parent as RectTransform;

        void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
        {
            StopAllCoroutines();
            // With several BeginDrag subscribers, the multicast call returns the last one's
            // result; with none, the start position and offset are not recorded.
            if (!IsMovingToTarget && BeginDrag != null && BeginDrag(this))
            {
                _beginDragWorldPosition = transform.position;
                Vector2 localPointerPosition;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(ParentRect, eventData.position, eventData.pressEventCamera, out localPointerPosition);

                // Keeps the grab point under the pointer: with the item at (100,50) and the
                // pointer at (90,40) the offset is (10,10), so a pointer at (200,100) targets
                // (210,110).
                _localPointerDelta = RectTransform.localPosition - (Vector3)localPointerPosition;
            }
        }

        void IDragHandler.OnDrag(PointerEventData eventData)
        {
            Vector2 localPointerPosition;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(ParentRect, eventData.position, eventData.pressEventCamera, out localPointerPosition))
            {
                RectTransform.DOLocalMove(localPointerPosition + _localPointerDelta, _lerpPositionTime);
            }

            ClampToArea();
        }


        void IEndDragHandler.OnEndDrag(PointerEventData eventData)
        {
            if (IsMovingToTarget)
            {
                return;
            }
            ActionUtils.SafeRaise(EndDrag, this);
        }

        private void ClampToArea()
        {
            Vector3 pos = RectTransform.localPosition;

            // Rect min and max are measured from each pivot, so these bounds keep the child's rect
            // inside the parent's: a parent min x of -200 and a child min x of -50 allow x down to
            // -150.
            Vector3 minPosition = ParentRect.rect.min - RectTransform.rect.min;
            Vector3 maxPosition = ParentRect.rect.max - RectTransform.rect.max;

            pos.x = Mathf.Clamp(RectTransform.localPosition.x, minPosition.x, maxPosition.x);
            pos.y = Mathf.Clamp(RectTransform.localPosition.y, minPosition.y, maxPosition.y);

            RectTransform.localPosition = pos;
        }

        public void MoveToTarget(Vector2 target, Action onCompleted)
        {
            _onCompleteMoveCallback = onCompleted;
            Vector3 targetPosition = new Vector3(target.x, target.y, transform.position.z);
            _currentTween = transform.DOMove(targetPosition, _moveToStartDragTime).SetEase(Ease.OutExpo).OnComplete(OnCardMoveComplete);
        }

        public void MoveToBeginDragPosition(Action onCompleted = null)
        {
            // The stored Vector3 converts to Vector2 here, and MoveToTarget puts back the
            // element's current z.
            MoveToTarget(_beginDragWorldPosition, onCompleted);
        }

        private void OnCardMoveComplete()
        {
            ActionUtils.SafeRaise(_onCompleteMoveCallback);
            _currentTween = null;
        }

        public virtual bool isDropAllowed()
        {
            return true;
        }
    }
}
