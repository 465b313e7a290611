/*
 * Plays both battle stat animations at once. Only the player's receives finishEvent, so the queue
 * waits on that one alone.
 */
namespace game.battle.events.queuedEvents
{
	public class ShowCardBattleStatsQueuedEvent : QueuedCallBackEvent
    {
            
        public ShowCardBattleStatsQueuedEvent()
		{
		}

        public override void onStart()
        {
            base.onStart();
            _battleDeck.playOpponentBattleStats();
            _battleDeck.playPlayerBattleStats(finishEvent);
        }
    }
}
