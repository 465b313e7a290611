/*
 * Gives one random hand card of the chosen determinant type a +1 determinant bonus, for the local
 * player only.
 */
using System.Collections.Generic;
using game.battle;
using game.card;

namespace game.skill.effects {
    public class RandomCardGetsPlusOneEffect : SkillEffect {
        private int _determinantType = -1;

        public RandomCardGetsPlusOneEffect(int determinantType) {
            _determinantType = determinantType;
        }

        public override void perform(Battle battle, BattlePlayer owner, BattleNavigator battleNavigator) {
            // Calls owned by the opponent and calls with an empty hand return before any work.
            if (owner == battle.Opponent || owner.hand.isEmpty()) {
                return;
            }
            
            List<RENVARELCard> matchingCards = new List<RENVARELCard>();
            
            var cards = owner.hand.getCards();
            foreach (var card in cards) {
                if (card.Info.determinantType == _determinantType) {
                    matchingCards.Add(card);
                }
            }

            // With no card of the type in hand nothing changes. Otherwise Random.Range with int
            // bounds excludes the upper bound, so with three matches the index is 0, 1 or 2.
            if (matchingCards.Count == 0) return;
            
            // One of the matching cards, at random, gets the bonus.
            ++matchingCards[UnityEngine.Random.Range(0, matchingCards.Count)].determinantBonus;
        }
    }
}
