/*
 * Carries no payload. It queues the round result so it shows after the events already waiting.
 */
namespace game.battle.events.serverEvents.roundEnd
{
	using game.battle.events.queuedEvents;
	using com.galmetia.utils.serialization;

	public class RoundEndEvent : BattleEvent
	{
		public RoundEndEvent() : base()
		{
			_type = BattleEvents.ROUND_END;
		}

		public override void deserialize(Pack pack)
		{
			
		}

		public override void perform()
		{
			_battleNavigator.addQueuedEvent(new ShowRoundResultQueuedEvent());
		}
	}
}
