/*
 * Multiplayer mode hands each battle request to the matching shared action from ActionFactory and
 * passes the receiver along with it. findMatch does nothing here, while playCard passes the round
 * on. Timer, mulligan and initBattlePlayer keep the base defaults.
 */
using core.common.player;
using game.actions;
using game.card;
using game.practice.bot;
using game.skill.effects.discardCard;

namespace game.battle.mode
{
    public class MultiPlayerMode : BattlePlayerMode
    {
        public override BattleModeType BattleMode 
        {
            get { return BattleModeType.Multi; }
        }

        public override void findMatch(IBattleResponseReceiver receiver)
        {
        }

        public override void checkBattleStatus(IBattleResponseReceiver receiver)
        {
            ActionFactory.checkBattleStatusAction.checkBattleStatus(receiver);
        }

        public override void playCard(IBattleResponseReceiver receiver, RENVARELCard card, int round)
        {
            ActionFactory.playCardAction.performPlayCard(receiver, card, round);
        }

        public override void performConcede(IBattleResponseReceiver receiver)
        {
            ActionFactory.concedeAction.performConcede(receiver);
        }

        public override void discardCard(IBattleResponseReceiver receiver, IDiscardCardSkillController controller)
        {
            ActionFactory.discardCardAction.dropCards(controller, receiver);
        }
    }
}
