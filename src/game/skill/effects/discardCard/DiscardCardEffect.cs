/*
 * Makes one player discard a card when a skill fires: the owner when isOpponent is false,
 * otherwise the owner's opponent. A single card is discarded directly. With more cards, the local
 * player gets a DiscardCardQueuedEvent to choose, the other side discards through
 * hand.discardCard() with no argument, and the discarder's turn time grows by 30000.
 */
using game.battle;
using game.battle.ui;
using game.battle.events.queuedEvents;
using game.skill.effects.discardCard;

namespace game.skill.effects.discardCard {
    public class DiscardCardEffect : SkillEffect {
        public const int TIME_FOR_DISCARD_CARD = 30000;

        private bool _isOpponent;

        public DiscardCardEffect(bool isOpponent) {
            _isOpponent = isOpponent;
        }

        private void addTimerTime(BattlePlayer affectedPlayer, BattleNavigator navigator) {
            navigator.Battle.timeController.addTimeForPlayerTurn(affectedPlayer, TIME_FOR_DISCARD_CARD);
            navigator.updateTimer();
        }

        public override void perform(Battle battle, BattlePlayer owner, BattleNavigator battleNavigator) {
            var player = battle.Player;
            var opponent = battle.Opponent;

            var ownerOpponent = owner == player ? opponent : player;
            var discardingPlayer = _isOpponent ? ownerOpponent : owner;

            bool needToDiscardLocal = discardingPlayer == player;

            var hand = discardingPlayer.hand;

            // An empty hand skips both the discard and the extra time.
            if (hand.isEmpty()) return;

            // With one card there is no choice to make, so no extra turn time is added either.
            if (hand.cardsCount == 1) {
                hand.discardCard(hand.getCardAt(0));
            }
            else {
                if (needToDiscardLocal) {
                    battleNavigator.addQueuedEvent(new DiscardCardQueuedEvent());
                }
                else {
                    discardingPlayer.hand.discardCard();
                }

                addTimerTime(discardingPlayer, battleNavigator);
            }
        }
    }
}
