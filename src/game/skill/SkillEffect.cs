/*
 * Action that a Skill runs against the battle for its owning player.
 */
using game.battle;

namespace game.skill {
    public abstract class SkillEffect {
        public abstract void perform(Battle battle, BattlePlayer owner, BattleNavigator navigator);
    }
}
