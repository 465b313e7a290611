/*
 * Skill that heals its owner by one on the given trigger.
 */
using game.skill.effects;

namespace game.skill.skills {
    public class HealPlayerSkill : Skill {
        
        public HealPlayerSkill(int triggersOn) {
            _trigger = triggersOn;
            _effect = new HealPlayerEffect();
        }
        
    }
}
