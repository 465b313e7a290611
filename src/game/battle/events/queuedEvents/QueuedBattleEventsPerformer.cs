/*
 * Runs queued battle events strictly in arrival order, one at a time; each is initialized when it
 * is added.
 */
namespace game.battle.events.queuedEvents
{
	using com.quarevex;
	using System.Collections.Generic;
	
	public class QueuedBattleEventsPerformer
	{
		private Queue<QueuedBattleEvent> _events = new Queue<QueuedBattleEvent>();
		private QueuedBattleEvent _currentEvent;
		
		private BattleNavigator _navigator;
		
		public QueuedBattleEventsPerformer(BattleNavigator navigator)
		{
			_navigator = navigator;
		}
		
		/// <summary>
		/// A finished event is closed and the next one started in the same tick. A newly started
		/// event is first checked on the following tick, so even events that are always done hold
		/// the queue for one tick.
		/// </summary>
		public void tick()
		{
			if (_currentEvent != null)
			{
				_currentEvent.tick();
				if (_currentEvent.checkEndCondition())
				{
					_currentEvent.onEnd();
					_currentEvent = null;
				}
			}
			
			if (_currentEvent == null && _events.Count > 0)
			{
				_currentEvent = _events.Dequeue();
				_currentEvent.onStart();
			}
		}
		
		public void add(QueuedBattleEvent queuedEvent)
		{
			queuedEvent.init(_navigator);
			_events.Enqueue(queuedEvent);
		}
		
		public QueuedBattleEvent currentEvent
		{
			get {return _currentEvent;}
		}
		
	}
}
