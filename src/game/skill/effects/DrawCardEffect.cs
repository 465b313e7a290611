/*
 * Draws a card only when the owner is the opponent; for the local player this effect changes
 * nothing.
 */
using game.battle;
using game.battle.ui;
using game.battle.events.queuedEvents;

namespace game.skill.effects {
    public class DrawCardEffect : SkillEffect {
        public DrawCardEffect() {
        }
        
        public override void perform(Battle battle, BattlePlayer owner, BattleNavigator battleNavigator) {
            if (owner == battle.Opponent) {
                owner.drawCard();
            }
        }
    }
}
