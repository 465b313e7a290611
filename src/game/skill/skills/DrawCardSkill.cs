/*
 * Skill that pairs the given trigger with the draw effect, which acts only for the opponent.
 */
using UnityEngine;
using game.skill.effects;

namespace game.skill.skills {
    public class DrawCardSkill : Skill {
        
        public DrawCardSkill(int triggersOn) {
            _trigger = triggersOn;
            _effect = new DrawCardEffect();
        }
    }
}
