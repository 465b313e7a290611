/*
 * Has no payload, and tells the navigator at once without going through the event queue.
 */
namespace game.battle.events.serverEvents
{
	using com.galmetia.utils.serialization;

	public class OpponentSurrenderEvent : BattleEvent
	{
		public OpponentSurrenderEvent() : base()
		{
			_type = BattleEvents.OPPONENT_SURRENDERED;
		}

		public override void deserialize(Pack pack)
		{
			
		}

		public override void perform()
		{
			_battleNavigator.onOpponentSurrendered();
		}
	}
}
