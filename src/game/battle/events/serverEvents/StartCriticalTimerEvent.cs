/*
 * Tells the navigator at once when the critical timer began, as a local timer value.
 */
namespace game.battle.events.serverEvents
{
	using com.galmetia.utils.serialization;
	using com.quarevex;
	
	public class StartCriticalTimerEvent : BattleEvent
	{
		private int _eventTime;

		public StartCriticalTimerEvent() : base()
		{
			_type = BattleEvents.START_CRITICAL_TIMER;
		}
		
		public override void deserialize(Pack pack)
		{			
			var timeFromStart = pack.getInt();
			// The current timer minus the elapsed time the server sent.
			_eventTime = VGSystem.getTimer() - timeFromStart;
		}

		public override void perform()
		{			
			_battleNavigator.onCriticalTimerStarted(_eventTime);

		}
	}
}
