/*
 * Adds one hp to the owner, whichever side it is, and plays the heal sound through the App
 * instance cast to Game.
 */
using com.galmetia.app.common;
using game.battle;
using game.battle.events.queuedEvents;

namespace game.skill.effects {
    public class HealPlayerEffect : SkillEffect {
        public HealPlayerEffect() {
        }
        
        public override void perform(Battle battle, BattlePlayer owner, BattleNavigator battleNavigator) {
            ++owner.hp;
            var game = App.instance() as Game;
            game.onEvent(SoundEventType.HEAL);
        }
    }
}
