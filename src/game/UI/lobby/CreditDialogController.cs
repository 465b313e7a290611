/*
 * Runs a credits dialog whose content scrolls on its own and closes itself. In Awake, a DOTween
 * tween moves the scroller's anchored Y linearly to _endPositionY over _duration seconds. The
 * dialog closes when that tween completes, or earlier when the pointer is pressed anywhere on it.
 */
using game.UI.dialogs;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.ui.lobby
{
    public class CreditDialogController : UIDialogController, IPointerDownHandler
    {
        [SerializeField]
        private float _endPositionY;
        [SerializeField]
        private float _duration;
        [SerializeField]
        private RectTransform _creditsScroller;

        protected override void Awake()
        {
            base.Awake();
            // The third argument turns on DOTween snapping, which rounds the position to whole
            // values as it moves.
            _creditsScroller.DOAnchorPosY(_endPositionY, _duration, true).SetEase(Ease.Linear).OnComplete(onMoveComplete);
        }

        private void onMoveComplete()
        {
            Close();
        }

        // handle dlg closing because of pointer down event
        public void OnPointerDown(PointerEventData eventData)
        {
            Close();
        }
    }
}
