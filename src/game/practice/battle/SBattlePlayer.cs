/*
 * Keeps one side's cards in two lists. The deck given at construction is drawn from index 0, and
 * the hand fills on draws and empties on plays. A draw from an empty deck does nothing. The hand
 * and deck counts the battle reads come straight from these lists.
 */
using System.Collections.Generic;
using game.battle;
using game.battle.events.serverEvents;
using game.card;
using game.player;

namespace game.practice.battle {
    /// <summary>
    /// A side that holds its cards: a deck drawn from the top and a hand.
    /// </summary>
    public class SBattlePlayer : SBaseBattlePlayer {
        /// <summary>
        /// The list passed in is kept, not copied, so the caller's list shrinks with each draw.
        /// </summary>
        private readonly List<RENVARELCard> _deck;
        private readonly List<RENVARELCard> _hand = new List<RENVARELCard>();

        public SBattlePlayer(RENVARELPlayer owner, List<RENVARELCard> deck, int hp) : base(owner) {
            _deck = deck;
            Hp = hp;
        }

        public override void drawHandCards() {
            // Draws HAND_CARDS_ON_START cards without events; a shorter deck simply yields fewer
            // cards.
            for (int i = 0; i < BattlePlayer.HAND_CARDS_ON_START; i++) {
                drawCard();
            }
        }

        /// <summary>
        /// With throwEvent the side is told which card it drew.
        /// </summary>
        public override void drawCard(bool throwEvent = false) {
            if (_deck.Count == 0) return;
            RENVARELCard card = _deck[0];
            _deck.RemoveAt(0);
            _hand.Add(card);
            if (throwEvent) {
                addEvent(new DrawCardBattleEvent { CardType = card.Type, SerialNumber = card.SerialNumber });
            }
        }

        public override void playCard(RENVARELCard card) {
            removeCardFromHand(card);
            base.playCard(card);
        }

        protected internal override void removeCardFromHand(RENVARELCard playedCard) {
            // Matched by type and serial number rather than by reference, so an equal copy of the
            // card is still found. A card not in the hand is ignored.
            int index = _hand.FindIndex(c => c.Type == playedCard.Type && c.SerialNumber == playedCard.SerialNumber);
            if (index >= 0) _hand.RemoveAt(index);
        }

        public override List<RENVARELCard> hand {
            get { return _hand; }
        }

        public override int cardsOnHandCount {
            get { return _hand.Count; }
        }

        public override int cardsLeftInDeck {
            get { return _deck.Count; }
        }
    }
}
