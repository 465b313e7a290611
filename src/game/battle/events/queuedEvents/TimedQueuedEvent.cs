/*
 * Ends a queued event once strictly more than _eventLength has passed on the VGSystem timer since
 * it started.
 */
namespace game.battle.events.queuedEvents
{
	using com.quarevex;

	public class TimedQueuedEvent : QueuedBattleEvent
	{
		private int _startTime;
		protected int _eventLength;
		
		public TimedQueuedEvent(int eventlength)
		{
			_eventLength = eventlength;
		}
		
		/// <summary>
		/// Subclasses that override onStart must call this, or elapsed time is measured from 0.
		/// </summary>
		public override void onStart()
		{
			_startTime = VGSystem.getTimer();
		}
		
		public override bool checkEndCondition()
		{
			if (VGSystem.getTimer() - _startTime > _eventLength)
			{
				return true;
			}
			
			return false;
		}
	}
}
