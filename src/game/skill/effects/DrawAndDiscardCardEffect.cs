/*
 * Runs the draw effect and then a discard effect built with isOpponent false, so the owner and not
 * its opponent discards. Both inner effects are created once and reused on every perform.
 */
using game.battle;

namespace game.skill.effects {
    public class DrawAndDiscardCardEffect : SkillEffect {
        private DrawCardEffect _drawEffect;
        private discardCard.DiscardCardEffect _discardEffect;

        public DrawAndDiscardCardEffect() {
            _drawEffect = new DrawCardEffect();
            _discardEffect = new discardCard.DiscardCardEffect(false);
        }

        public override void perform(Battle battle, BattlePlayer owner, BattleNavigator battleNavigator) {
            _drawEffect.perform(battle, owner, battleNavigator);
            _discardEffect.perform(battle, owner, battleNavigator);
        }
    }
}
