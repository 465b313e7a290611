/*
 * Drop-cards dialog that lets the local player pick one hand card to discard for a skill. show
 * fills the view with the hand and keeps Confirm disabled until a card is selected. Confirm sends
 * the choice through battleRequestHandler.discardCard, which is given this object and its
 * onCompleteDiscardCard and onFail callbacks. canBeClosed becomes true in either case, and close
 * refreshes the player's card UI.
 */
using System.Collections.Generic;

using game.actions;

using game.player;
using game.battle;
using game.battle.ui.dropCards;
using game.card;

namespace game.skill.effects.discardCard {
    public class DiscardCardBySkillController : DropCardsController, IDiscardCardSkillController {
        private BattleNavigator _navigator;
        private BattlePlayer _player;

        public const int TIME_FOR_DISCARD_CARD = 30000;
        private bool _canBeClosed;

        public DiscardCardBySkillController(BattleNavigator navigator) : base(navigator.dropCardsView) {
            // Limits the selection to one card; onCompleteDiscardCard reads only the first entry.
            _cardsToDropMaxCount = 1;
            _navigator = navigator;
            // Always works on the local battle player.
            _player = _navigator.Battle.Player;
            _view.ShowDiscardCardText();
        }

        public override void show() {
            base.show();
            _view.UpdateCards(_player.hand.getCards());
            _view.DisableConfirm();
        }

        public override void onConfirmClicked() {
            // Confirm is disabled first so a second request cannot be sent while one is pending.
            _view.DisableConfirm();

            Game.Instance.battleRequestHandler.discardCard(this);
        }

        public override void close() {
            base.close();

            _navigator.updatePlayerCardsUI();
        }

        public void onCompleteDiscardCard() {
            // The card leaves the hand only after the request succeeds; onFail leaves the hand
            // unchanged.
            _player.hand.discardCard(_cardsToDrop[0]);
            _canBeClosed = true;
        }

        public void onFail() {
            _canBeClosed = true;
        }

        public override void onCardClicked(RENVARELCard card) {
            base.onCardClicked(card);
            // Rechecked after every click, so Confirm is enabled only while at least one card is
            // chosen.
            if (_cardsToDrop.Count > 0) {
                _view.EnableConfirm();
            }
            else {
                _view.DisableConfirm();
            }
        }

        public bool canBeClosed {
            get { return _canBeClosed; }
            set { _canBeClosed = value; }
        }

        public RENVARELPlayer getPlayer() {
            return Game.Instance.player;
        }

        public List<RENVARELCard> getCardsToDrop() {
            return cardsToDrop;
        }
    }
}
