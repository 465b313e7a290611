/*
 * Reports a battle time-out to the navigator, with a winner id when the server sends one.
 */
namespace game.battle.events.serverEvents
{
	using com.galmetia.utils.serialization;

	public class CriticalTimeOutEvent : BattleEvent
	{
		private bool _haveAWinner;
		
		// if _haveAWinner == false, no winner exists
		private int _winnerId = -1;
		
		public CriticalTimeOutEvent() : base()
		{
			_type = BattleEvents.CRITICAL_TIME_OUT;
		}
		
		public override void deserialize(Pack pack)
		{
			// The winner id follows in the pack only when this flag is true.
			_haveAWinner = pack.getBoolean();
			
			if (_haveAWinner)
			{
				_winnerId = pack.getInt();
			}
		}
		
		public override void perform()
		{
			_battleNavigator.onBattleTimedOut(_haveAWinner, _winnerId);
		}
	}
}
