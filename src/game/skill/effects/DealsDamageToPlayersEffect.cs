/*
 * Removes one hp from both the opponent and the local player, then plays a single damage sound.
 * The owner argument is not used.
 */
using com.galmetia.app.common;
using game.battle;
using game.battle.events.queuedEvents;

namespace game.skill.effects {
    public class DealsDamageToPlayersEffect : SkillEffect {
        public DealsDamageToPlayersEffect() {
        }

        public override void perform(Battle battle, BattlePlayer owner, BattleNavigator navigator) {
            var affectedPlayer = battle.Opponent;
            --affectedPlayer.hp;

            affectedPlayer = battle.Player;
            --affectedPlayer.hp;

            var game = App.instance() as Game;
            game.onEvent(SoundEventType.DAMAGE);
        }
    }
}
