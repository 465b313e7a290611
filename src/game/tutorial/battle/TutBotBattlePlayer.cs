/*
 * Tutorial opponent that tracks card counts rather than real cards. It starts with 3 hp and a
 * 6-card deck, and the overridden hand and deck counts come from its own counters.
 */
using game.battle;
using game.card;
using game.practice.battle;
using game.UI;
using game.player;
using game.data;

namespace game.tutorial.battle {
    public class TutBotBattlePlayer : SBaseBattlePlayer {
        public const string NAME = "AI Opponent";

        private int _handCardCounter;
        private int _deckCards;
        
        public TutBotBattlePlayer(RENVARELPlayer player) : base(player) {
            username = NAME;
            Hp = 3;
            _deckCards = 6;
        }
        public override void drawHandCards() {
            // Deals the standard starting hand as a count only, and the deck shrinks by the same
            // number.
            _handCardCounter = BattlePlayer.HAND_CARDS_ON_START;
            _deckCards -= _handCardCounter;
        }

        public override void playCard(RENVARELCard card) {
            --_handCardCounter;
            base.playCard(card);
        }
        
        public override void drawCard(bool throwEvent) {
            // Moves one card from deck to hand by count; throwEvent is not used.
            --_deckCards;
            ++_handCardCounter;
        }

        public override int cardsOnHandCount { get { return _handCardCounter; } }
        public override int cardsLeftInDeck { get { return _deckCards; } }
    }
}
