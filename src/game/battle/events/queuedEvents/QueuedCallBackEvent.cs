/*
 * Ends once finishEvent is called; subclasses pass it as a callback to animations or the
 * navigator.
 */
namespace game.battle.events.queuedEvents
{
	public class QueuedCallBackEvent : QueuedBattleEvent
	{
		private bool _isComplete;
		
		public QueuedCallBackEvent()
		{
		}
		
		public void finishEvent()
		{
			_isComplete = true;
		}
		
		public override bool checkEndCondition()
		{
			return _isComplete;
		}
	}
}
