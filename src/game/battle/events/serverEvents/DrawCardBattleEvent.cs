/*
 * Carries one drawn card as a type id and serial number, and queues the draw so it happens after
 * the events already waiting.
 */
namespace game.battle.events.serverEvents
{
	using card;
	using queuedEvents;
	using UnityEngine;
	using com.galmetia.utils.serialization;

	public class DrawCardBattleEvent : BattleEvent
	{
		private long _serialNumber = -1;
		private int _cardType = -1;
		
		public DrawCardBattleEvent() : base()
		{
			_type = BattleEvents.DRAW_CARD;
		}

		public long SerialNumber
		{
			get { return _serialNumber; }
			set { _serialNumber = value; }
		}

		public int CardType
		{
			get { return _cardType; }
			set { _cardType = value; }
		}

		public override void deserialize(Pack pack)
		{
			// The pack holds the int type first, then the long serial number; both stay -1 until
			// read.
			_cardType = pack.getInt();
			_serialNumber = pack.getLong();
		}

		public override void perform()
		{
			_battleNavigator.addQueuedEvent(new DrawCardQueuedEvent(new RENVARELCard(_cardType, _serialNumber)));
		}
	}
}
