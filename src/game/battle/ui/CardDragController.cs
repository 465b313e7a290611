/*
 * Lets the player press a hand card to preview it, drag it, and drop it on the table or back in
 * the hand. Cards register their pointer events through OnAddCard. A three-state machine (Idle,
 * CardSelected, Dragging) advances from those events and from Update: a press shows an enlarged
 * preview, moving past a small screen distance starts the drag, and on release the card's vertical
 * travel decides whether BattleNavigator takes it. Each drag step raises CardDragEvent for
 * listeners.
 */
using System;
using DG.Tweening;
using game.battle.ui.cards;
using game.battle.ui.events;
using com.galmetia.app.common;
using game.utils;

using UnityEngine;
using UnityEngine.UI;

namespace game.battle.ui
{
    public class CardDragController : MonoBehaviour
    {
        /// <summary>
        /// In world units, this is both the preview's upward offset and the vertical travel a drop
        /// needs to count as played.
        /// </summary>
        private const float _cardUpBorderY = 30;

        [SerializeField]
        private CardUI _cardPreviewPrefab;

        [SerializeField]
        private BattleNavigator _navigator;

        [SerializeField]
        private Transform _hightCardLayer;

        [SerializeField]
        private CanvasScaler _targetCanvas;

        private CardMiniUI _targetCard;

        private StateType _state = StateType.Idle;

        private Vector3 _clickPos;


        public event Action<CardDragEventType> CardDragEvent;

        private float _distanceToStartDrag;

        public bool IsDragEnabled { get; set; }

        private Vector2 _startDragPos;

        private CardUI _cardPreviewInstance;

        /// <summary>
        /// Each card added here must later go through OnRemoveCard so its events stop reaching this
        /// controller.
        /// </summary>
        public void OnAddCard(CardViewBase cardUI)
        {
            cardUI.PointerDown += OnCardPointerDown;
            cardUI.PointerUp += OnCardPointerUp;
        }

        public void OnRemoveCard(CardViewBase cardUI)
        {
            cardUI.PointerDown -= OnCardPointerDown;
            cardUI.PointerUp -= OnCardPointerUp;
        }

        private void Start()
        {
            // Integer division of pixels: a 1080-pixel screen gives 27, so the pointer must move
            // more than 27 pixels from the press before a drag starts.
            _distanceToStartDrag = Screen.height / 40;

            // One preview instance is reused for every card, shown and hidden rather than created
            // per press.
            _cardPreviewInstance = Instantiate(_cardPreviewPrefab, _hightCardLayer);
            _cardPreviewInstance.gameObject.SetActive(false);
        }

        private void ChangeState(StateType state)
        {
            _state = state;
        }

        private StateType GetState()
        {
            return _state;
        }

        private void OnCardPointerDown(CardViewBase cardUI)
        {
            // A second press during a selection or drag is ignored, and only a CardMiniUI is
            // taken, only while dragging is enabled.
            if (GetState() != StateType.Idle) return;

            if (cardUI is CardMiniUI && IsDragEnabled)
            {
                _clickPos = Input.mousePosition;
                _targetCard = cardUI as CardMiniUI;

                ShowBigCard(_targetCard);

                ChangeState(StateType.CardSelected);
            }
        }

        private void OnCardPointerUp(CardViewBase cardUI)
        {
            // The card argument is not read, so a release from any card, or the null passed by
            // Update, ends the current selection or drag.
            switch (GetState())
            {
                case StateType.CardSelected:
                    HideBigCard();
                    ChangeState(StateType.Idle);
                    break;

                case StateType.Dragging:
                    stopDrag();
                    ChangeState(StateType.Idle);
                    break;
            }
        }

        private void StartDrag()
        {
            ActionUtils.SafeRaise(CardDragEvent, CardDragEventType.StartDrag);
            // The start position is recorded before reparenting, and SetParent with true keeps the
            // card where it is on screen while moving it to the top layer.
            _startDragPos = _targetCard.transform.position;
            
            _targetCard.transform
                .SetParent(_hightCardLayer, true);

            _targetCard.startDrag();
        }

        private void stopDrag() {
            if (IsCardOnTable())
            {
                _navigator.PutPlayerCardToDeck(_targetCard);
                ActionUtils.SafeRaise(CardDragEvent, CardDragEventType.PutOnTable);
                // After a play, dragging stays off until other code sets IsDragEnabled again, and
                // Update does nothing meanwhile.
                IsDragEnabled = false;

                App.eventProcessor.processEvent(BattleUIEvents.ON_SELF_CARD_PLACED);
            }
            else
            {
                _targetCard.PutBackInHand();
                ActionUtils.SafeRaise(CardDragEvent, CardDragEventType.ReturnToHand);
            }

            _targetCard.stopDrag();
        }

        private void ShowBigCard(CardMiniUI cardUI)
        {
            _cardPreviewInstance.gameObject.SetActive(true);
            _cardPreviewInstance.Card = cardUI.Card;

            var cardPos = cardUI.transform.position;
            cardPos.y += _cardUpBorderY;
            _cardPreviewInstance.transform.position = cardPos;
            _cardPreviewInstance.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

            // The preview bobs 3 units up and down, one second each way, until HideBigCard kills
            // the tween.
            _cardPreviewInstance.transform
                .DOLocalMoveY(_cardPreviewInstance.transform.localPosition.y + 3, 1f)
                .SetLoops(100, LoopType.Yoyo);
        }

        private void HideBigCard()
        {
            // Killing the tween first stops the bob, so the next show starts from its freshly set
            // position.
            _cardPreviewInstance.transform.DOKill();
            _cardPreviewInstance.gameObject.SetActive(false);
        }

        private void Update()
        {
            if (IsDragEnabled)
            {
                switch (GetState())
                {
                    case StateType.CardSelected:
                        if (Vector3.Distance(_clickPos, Input.mousePosition) > _distanceToStartDrag)
                        {
                            HideBigCard();

                            // A card that is not dragable only loses its preview and stays
                            // CardSelected until release.
                            if (_targetCard.IsDragable)
                            {
                                StartDrag();
                                ChangeState(StateType.Dragging);
                            }
                        }

                        break;

                    case StateType.Dragging:
                        // Each frame the dragged card is straightened and moved to the pointer.
                        _targetCard.transform.localEulerAngles = Vector3.zero;
                        _targetCard.transform.localPosition = GetFingerPos();

                        // Ends the drag when no touch and no left mouse button remain, so a
                        // release that brings no PointerUp event still drops the card.
                        if (Input.touchCount == 0 && !Input.GetMouseButton(0))
                        {
                            OnCardPointerUp(null);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Maps the pointer into reference-resolution units centered on zero, e.g. viewport x 0.75
        /// on a 1920-wide reference gives 0.75*1920 - 960 = 480. Only y is then scaled by
        /// (reference aspect / screen aspect) * (1 - matchWidthOrHeight); a 16:9 reference on a
        /// 20:9 screen with match 0 gives 0.8.
        /// </summary>
        private Vector3 GetFingerPos()
        {
            var referenceResolution = _targetCanvas.referenceResolution;

            var referenceAspectRatio = referenceResolution.x / referenceResolution.y;
            var screenAspectRatio = (float) Screen.width / Screen.height;
            var multiplier = referenceAspectRatio / screenAspectRatio;
            var logWidthMatch = _targetCanvas.matchWidthOrHeight;

            var baseHeightMultiplier = multiplier * (1f - logWidthMatch);

            var fingerPos = Camera.main.ScreenToViewportPoint(Input.mousePosition);

            fingerPos.x = fingerPos.x * referenceResolution.x - (referenceResolution.x / 2);
            fingerPos.y = fingerPos.y * referenceResolution.y - (referenceResolution.y / 2);

            fingerPos.y *= baseHeightMultiplier;

            fingerPos.z = 0;

            return fingerPos;
        }

        private bool IsCardOnTable()
        {
            // Only vertical travel counts, in either direction: from y 100, releasing at 140 (40 >
            // 30) plays the card, while releasing at 120 returns it to the hand.
            return Mathf.Abs(_targetCard.transform.position.y - _startDragPos.y) > _cardUpBorderY;
        }

        private enum StateType
        {
            Idle,
            CardSelected,
            Dragging
        }
    }
}
