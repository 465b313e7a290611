/*
 * Handles the server ending a discard by time-out. It removes the chosen card from the player's
 * hand, then tells a running DiscardCardQueuedEvent to fail.
 */
namespace game.battle.events.serverEvents
{
	using card;
	using queuedEvents;
	using UnityEngine;
	using com.galmetia.utils.serialization;
	using queuedEvents.events;

	public class DiscardCardTimeOutEvent : BattleEvent
	{
		private RENVARELCard _card;

		public DiscardCardTimeOutEvent() : base()
		{
			_type = BattleEvents.DISCARD_CARDS_TIME_OUT;
		}

		public override void deserialize(Pack pack)
		{
			_card = new RENVARELCard();
			_card.deserialize(pack);
		}

		public override void perform()
		{
			// List.Remove matches through RENVARELCard.Equals, because this card is a new instance
			// read from the pack. A card not in the hand is only logged.
			_battleNavigator.Battle.Player.hand.discardCard(_card);
			
			QueuedBattleEvent currentEvent = _battleNavigator.getCurrentQueuedEvent();
			if (currentEvent is DiscardCardQueuedEvent)
			{
				var discardCardQueuedEvent = currentEvent as DiscardCardQueuedEvent;
				discardCardQueuedEvent.onReceiveTimedOut();
			}
		}
	}
}
