/*
 * Pending action for a player's card discard. It reserves 30000 ms of turn time, and its timeout
 * and client-reply handlers do nothing.
 */
namespace game.battle.timer.pendingActions
{
    public class DiscardCardPendingAction : PendingClientAction
    {
        private const int TIME_FOR_DISCARD_CARD = 30000;

        public DiscardCardPendingAction(BattlePlayer targetPlayer) : base(targetPlayer, TIME_FOR_DISCARD_CARD, PendingActions.WAIT_DISCARD_CARD)
        {
        }
        
        public override void onTimeOut()
        {
        }

        public override void onReceivedActionFromClient()
        {

        }
    }
}
