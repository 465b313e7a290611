/*
 * Skill that damages the owner's opposing side on the given trigger.
 */
using game.skill.effects;

namespace game.skill.skills {
    public class DamageEnemySkill : Skill {
        
        public DamageEnemySkill(int triggersOn) {
            _trigger = triggersOn;
            _effect = new DealsDamageToEnemyEffect();
        }
    }
}
