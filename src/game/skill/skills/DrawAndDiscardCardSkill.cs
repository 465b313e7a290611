/*
 * Skill that fires on round resolve and runs the draw-then-discard effect.
 */
using game.skill.effects;

namespace game.skill.skills {
    public class DrawAndDiscardCardSkill : Skill {

        public DrawAndDiscardCardSkill() {
            _trigger = Trigger.ROUND_RESOLVE;
            _effect = new DrawAndDiscardCardEffect();
        }
    }
}
