/*
 * Skill that fires when a card is played and gives that card a +1 determinant bonus.
 */
using game.battle;
using game.card;
using game.skill.effects;

namespace game.skill.skills {
    public class PlayedCardGetPlusOneSkill : Skill {
        public PlayedCardGetPlusOneSkill() {
            _trigger = Trigger.ON_PLAY_CARD;
            _effect = new PlayedCardGetsPlusOneEffect();
        }

        public override void perform(Battle battle, BattlePlayer owner, BattleNavigator battleNavigator) {
            var playedCardEffect = (PlayedCardGetsPlusOneEffect)_effect;
            // The target is taken from owner.playedCard on every run, so the effect acts on the
            // card just played. The cast relies on _effect still being the effect built in the
            // constructor.
            playedCardEffect.setTargetCard(owner.playedCard);
            base.perform(battle, owner, battleNavigator);
        }
    }
}
