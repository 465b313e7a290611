/*
 * Integer type codes for pending actions, passed to PendingClientAction and returned by its
 * getType.
 */
namespace game.battle.timer.pendingActions
{
    public class PendingActions
    {
        public const int WAIT_DISCARD_CARD = 1;
        public const int MULLIGAN = 2;
    }
}
