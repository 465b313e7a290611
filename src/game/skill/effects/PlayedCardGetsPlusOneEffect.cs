/*
 * Raises the determinant bonus of one target card by one, for the local player only. setTargetCard
 * must be called before perform, as PlayedCardGetPlusOneSkill does; with no target nothing
 * changes.
 */
using game.battle;
using game.card;

namespace game.skill.effects {
    class PlayedCardGetsPlusOneEffect : SkillEffect {
        private RENVARELCard _targetCard;

        public PlayedCardGetsPlusOneEffect() {
        }

        public void setTargetCard(RENVARELCard targetCard) {
            _targetCard = targetCard;
        }

        public override void perform(Battle battle, BattlePlayer owner, BattleNavigator battleNavigator) {
            if (owner == battle.Opponent) return;

            if (_targetCard != null) {
                ++_targetCard.determinantBonus;
            } 
        }
    }
}
