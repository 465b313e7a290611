/*
 * Reads a round start from the server and queues a RoundStartQueuedEvent for it.
 */
namespace game.battle.events.serverEvents
{
	using com.quarevex;
	using queuedEvents;
	using com.galmetia.utils.serialization;

	public class RoundStartEvent : BattleEvent
	{
		private int _roundDeterminant = -1;
		private int _roundStartTime = -1;

		public RoundStartEvent() : base()
		{
			_type = BattleEvents.ROUND_START;
		}

		/// <summary>
		/// Builds a round that starts now on the local timer.
		/// </summary>
		public RoundStartEvent(int nextDeterminant)
		{
			_roundDeterminant = nextDeterminant;
			_roundStartTime = VGSystem.getTimer();
		}

		public int roundDeterminant
		{
			get { return _roundDeterminant; }
		}
		
		public override void deserialize(Pack pack)
		{
			int timeFromStart = pack.getInt();
			
			// The server sends how long ago the round began, and this turns it into a local timer
			// value: a timer of 50000 and 1200 sent give 48800.
			_roundStartTime = VGSystem.getTimer() - timeFromStart;

			_roundDeterminant = pack.getInt();			
		}
		
		public override void perform()
		{
			_battleNavigator.addQueuedEvent(new RoundStartQueuedEvent(_roundDeterminant, _roundStartTime));
		}
	}
}
