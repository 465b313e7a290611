/*
 * Removes one hp from whichever battle side is not the owner and plays the damage sound.
 */
using com.galmetia.app.common;
using game.battle;
using game.battle.events.queuedEvents;

namespace game.skill.effects {
    public class DealsDamageToEnemyEffect : SkillEffect {
        public DealsDamageToEnemyEffect() {
        }

        public override void perform(Battle battle, BattlePlayer owner, BattleNavigator battleNavigator) {
            // Any owner other than battle.Player counts as the opponent, so in that case the local
            // player is hit.
            var affectedPlayer = owner == battle.Player ? battle.Opponent : battle.Player;
            --affectedPlayer.hp;
            var game = App.instance() as Game;
            game.onEvent(SoundEventType.DAMAGE);
        }
    }
}
