/*
 * Lets the navigator perform the round and waits for its callback.
 */
namespace game.battle.events.queuedEvents
{
	public class ShowRoundResultQueuedEvent : QueuedCallBackEvent
    {
        public ShowRoundResultQueuedEvent()
		{
		}

        /// <summary>
        /// Runs after the round's callback, so the end-of-battle dialog appears only once the round
        /// result has been shown.
        /// </summary>
        public override void onEnd()
        {
	        base.onEnd();
	        
	        if (_navigator.Battle.isBattleEnded())
	        {
		        _navigator.showEndBattleDialog();
	        }      
        }

        public override void onStart()
        {
            base.onStart();
            _navigator.performRound(finishEvent);
        }
        
        public override void tick()
        {
	        base.tick();
        }
    }
}
