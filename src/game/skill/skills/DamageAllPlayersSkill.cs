/*
 * Skill that damages both players on whatever trigger the caller passes in.
 */
using game.skill.effects;

namespace game.skill.skills {
    public class DamageAllPlayersSkill : Skill {
        
        public DamageAllPlayersSkill(int triggersOn) {
            _trigger = triggersOn;
            _effect = new DealsDamageToPlayersEffect();
        }
    }
}
