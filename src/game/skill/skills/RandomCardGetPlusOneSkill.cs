/*
 * Skill that gives a random hand card of the given determinant type +1 when its trigger fires.
 */
using game.skill.effects;

namespace game.skill.skills {
    class RandomCardGetPlusOneSkill : Skill {
        public RandomCardGetPlusOneSkill(int triggersOn, int determinantType) {
            _trigger = triggersOn;
            _effect = new RandomCardGetsPlusOneEffect(determinantType);
        }
    }
}
