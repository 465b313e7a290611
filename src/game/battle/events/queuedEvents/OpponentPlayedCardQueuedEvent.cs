/*
 * Hands finishEvent to the navigator, so the queue waits until the navigator calls it back.
 */
namespace game.battle.events.queuedEvents
{
	using skill.effects.discardCard;

	public class OpponentPlayedCardQueuedEvent : QueuedCallBackEvent
	{

		public OpponentPlayedCardQueuedEvent()
		{
		}

		public override void onStart()
		{
			base.onStart();
			_navigator.onOpponentCardPlayed(finishEvent);
		}
	}
}
