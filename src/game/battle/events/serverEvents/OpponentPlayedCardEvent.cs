/*
 * Has no payload. It queues the opponent-played-card step so the navigator handles it in order
 * with the other queued events.
 */
namespace game.battle.events.serverEvents
{
	using queuedEvents;
	using UnityEngine;
	using com.galmetia.utils.serialization;

	public class OpponentPlayedCardEvent : BattleEvent
	{
		public OpponentPlayedCardEvent()  : base()
		{
			_type = BattleEvents.OPPONENT_PLAYED_CARD;
		}
		
		public override void deserialize(Pack pack)
		{
			
		}
		
		public override void perform()
		{
			_battleNavigator.addQueuedEvent(new OpponentPlayedCardQueuedEvent());
		}
	}
}
