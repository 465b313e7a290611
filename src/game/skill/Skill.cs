/*
 * Base for skills. A subclass sets a trigger code and an effect, and perform runs that effect
 * against the battle, doing nothing when no effect is set.
 */
using game.battle;

namespace game.skill {
    public abstract class Skill {
        protected SkillEffect _effect;
        /// <summary>
        /// -1 until a subclass assigns one of the Trigger constants.
        /// </summary>
        protected int _trigger = -1;

        protected Skill() {

        }

        public int trigger {
            get { return _trigger; }
        }

        public SkillEffect effect {
            get { return _effect; }
        }

        public virtual void perform(Battle battle, BattlePlayer owner, BattleNavigator navigator) {
            if (effect != null) {
                effect.perform(battle, owner, navigator);
            }
        }
    }
}
