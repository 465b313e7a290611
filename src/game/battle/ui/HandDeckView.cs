/*
 * Lays out the card views parented under this object as a fan, and animates the whole hand between
 * a shown pose and a hidden pose. AddCard and RemoveCard only reparent cards. Each frame, Update
 * counts the child cards and reruns the layout only when that count differs from the count at the
 * last layout, so the layout follows any parenting change. Awake must run before
 * ShowForCardSelecting or HideForCardSelecting, because it captures the shown pose from the scene
 * transform and derives the hidden pose from the settings. Card moves and rotations are DOTween
 * tweens, and each finished move stops the card's ShowShadow effect.
 */
using DG.Tweening;
using game.battle.ui.cards;
using game.battle.ui.effects.cardEffects;
using game.battle.ui.viewSettings;
using game.utils;
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.battle.ui
{
    public class HandDeckView : MonoBehaviour
    {
        [SerializeField] private HandDeckSettings _settings;
        
        /// <summary>
        /// Card count at the last layout. Clear resets it to zero so that the next card added
        /// triggers a layout.
        /// </summary>
        private int _previousCardsCount;

        private Vector3 _hidePos;
        private Vector3 _showPos;
        private Vector3 _hideScale;
        private Vector3 _showScale;
        /// <summary>
        /// Distance in world units under which a card counts as already in place and gets no new
        /// tweens.
        /// </summary>
        private const float _minOffsetForReplacing = 1;

        private void Awake()
        {            
            _showPos = transform.position;
            // The hidden position is the shown position lowered by HidePositionOffset on y. The
            // hidden scale is absolute, HideScaleFactor on every axis, and is not relative to the
            // shown scale.
            _hidePos = transform.position - new Vector3(0f, _settings.HidePositionOffset, 0f);
            _showScale = transform.localScale;
            _hideScale = Vector3.one * _settings.HideScaleFactor;
        }

        public void AddCard(CardViewBase card)
        {
            // Passing true keeps the card where it is on screen, so it animates from there into
            // its fan slot on the next layout.
            card.transform.SetParent(transform, true);
        }

        public void RemoveCard(CardViewBase card)
        {
            // Only cards still parented to this hand are detached, so a card already moved
            // elsewhere keeps its parent.
            if (card.transform.parent == transform)
            {
                card.transform.SetParent(null, true);
            }
        }

        public void Clear()
        {
            // DetachChildren unparents every child, not only card views.
            transform.DetachChildren();
            _previousCardsCount = 0;
        }

        public void ShowForCardSelecting()
        {
            ChangeHandScale(_showScale);
            ChangeHandPosition(_showPos);
        }

        public void HideForCardSelecting()
        {
            ChangeHandScale(_hideScale);
            ChangeHandPosition(_hidePos);
        }

        private void ChangeHandScale(Vector3 target)
        {
            transform.DOScale(target, _settings.AnimTime);
        }

        private void ChangeHandPosition(Vector3 target)
        {
            transform.DOMove(target, _settings.AnimTime);
        }

        /// <summary>
        /// Queried anew on every access. By default GetComponentsInChildren skips inactive objects,
        /// so inactive cards take no slot in the fan.
        /// </summary>
        private CardViewBase[] Cards => gameObject.GetComponentsInChildren<CardViewBase>();
        
        private void Update()
        {
            UpdateCardsPlacing();
        }

        private void UpdateCardsPlacing()
        {
            CardViewBase[] cards = Cards;
            int actualCardsCount = cards.Length;
            // With the same count, nothing is recomputed, even if cards were swapped for others.
            if (_previousCardsCount == actualCardsCount)
            {
                return;
            }

            _previousCardsCount = actualCardsCount;
            bool isEven = cards.Length % 2 == 0;
            // With an even count the half offset centres the indices between two middle cards.
            // With 4 cards, Length/2 is 2, and children 0..3 get indices 1.5, 0.5, -0.5 and -1.5.
            // With 3 cards they get 1, 0 and -1.
            float centerOffset = isEven ? 0.5f : 0f;
            for (int i = 0; i < actualCardsCount; i++)
            {
                int posForReverseOrder = cards.Length - 1 - i;
                float index = posForReverseOrder - (cards.Length / 2) + centerOffset;
                float angle = _settings.AngleStep * index;
                Vector3 pos = transform.position;
                // y is overwritten rather than offset, and drops with |index|/4, so the outer
                // cards sit lower. Both axes are scaled by the screen scale coefficient.
                pos.y = -_settings.PositionStepY * Mathf.Abs(index / 4) * BattleCardsScaler.GetScreenScaleCoeff().y;
                // A positive index moves the card left, so the first child ends up on the left
                // edge.
                pos.x -= _settings.PositionStepX * index * BattleCardsScaler.GetScreenScaleCoeff().x;
                pos.z = 0f;
                PlaceCard(cards[i], angle, pos);
            }
        }

        private void PlaceCard(CardViewBase card, float angle, Vector3 position)
        {
            // Cards already within _minOffsetForReplacing of their target get neither a rotation
            // tween nor a move tween.
            bool isPlaceChanged = Vector3.Distance(position, card.transform.position) > _minOffsetForReplacing;
            if (isPlaceChanged)
            {
                SetRotationCard(card, angle);
                SetPositionCard(card, position);
            }
        }

        private void SetRotationCard(CardViewBase card, float angle)
        {
            Vector3 rotation = Vector3.zero;
            rotation.z = angle;
            // The rotation is absolute and uses only z. For example, AngleStep 5 with index 1.5
            // tilts the card to 7.5 degrees.
            card.transform.DORotate(rotation, _settings.AnimTime).SetEase(_settings.EaseType);
        }

        private void SetPositionCard(CardViewBase card, Vector3 position)
        {
            // Once the card arrives, it is asked to stop its ShowShadow effect.
            card.transform.DOLocalMove(position, _settings.AnimTime).SetEase(_settings.EaseType).OnComplete(() =>
                {
                    card.StopEffect(CardEffectType.ShowShadow);
                });
        }
    }
}
