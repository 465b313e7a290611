/*
 * Hand card that CardDragController can drag. It remembers its parent at Start so that
 * PutBackInHand can return it to that HandDeckView. It shows a shadow effect when a drag starts
 * and exposes the deck-disappear effect.
 */
using game.battle.ui.cards;
using game.battle.ui.effects.cardEffects;
using UnityEngine;

namespace game.battle.ui
{
    public class CardMiniUI : CardViewBase
    {
        private UnityEngine.Transform _parent;
        private System.Action<CardMiniUI> _moveCompleteCallback;
        /// <summary>
        /// CardDragController reads this before starting a drag, and a card set to false still
        /// shows its preview.
        /// </summary>
        private bool _isDragable = true;


        #region Properties

        public bool IsDragable
        {
            get
            {
                return _isDragable;
            }
            set
            {
                _isDragable = value;
            }
        }
        #endregion


        protected override void Start()
        {
            base.Start();

            _parent = transform.parent;
        }

        public void startDrag()
        {
            PlayEffect(CardEffectType.ShowShadow);
        }

        public void stopDrag()
        {
        }

        /// <summary>
        /// Uses the parent cached at Start, not the current one, because dragging moves the card to
        /// another layer. That parent must carry a HandDeckView, and the card's scale resets to
        /// TargetScale.
        /// </summary>
        public void PutBackInHand()
        {
            _parent.GetComponent<HandDeckView>().AddCard(this);
            transform.localScale = TargetScale;
        }

        public void forceSetBackSide()
        {
            OnUpdateUiForBackSide();
        }

        public void PlayDisappearEffect(System.Action onFinishEvent) {
            PlayEffect(CardEffectType.DisappearInDeck, onFinishEvent);
        }

        public void StopDisappearEffect() {
            StopEffect(CardEffectType.DisappearInDeck);
        }
    }
}
