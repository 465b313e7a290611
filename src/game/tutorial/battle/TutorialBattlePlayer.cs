/*
 * Tutorial battle player that starts with 3 hp and 6 cards in its deck.
 */
using game.battle;
namespace game.tutorial.battle {
    public class TutorialBattlePlayer : BattlePlayer {
        public TutorialBattlePlayer() {
            _hp = 3;
            _cardsInDeckCount = 6;
        }
    }
}
