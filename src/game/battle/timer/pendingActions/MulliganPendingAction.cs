/*
 * Pending mulligan action that reserves TIME_FOR_MULLIGAN, 10000 ms, of the target player's turn
 * time and keeps the base's empty handlers.
 */
namespace game.battle.timer.pendingActions
{
    public class MulliganPendingAction : PendingClientAction
    {
        private const int TIME_FOR_MULLIGAN = 10000;
        private const int TIME_TO_OBSERVE = 3000;

        public MulliganPendingAction(BattlePlayer targetPlayer) : base(targetPlayer, TIME_FOR_MULLIGAN, PendingActions.MULLIGAN)
        {
        }
    }
}
