/*
 * Holds the queue while a discard dialog controller is shown. It ends after 30 seconds or once the
 * controller reports that it can be closed.
 */
namespace game.battle.events.queuedEvents
{
	using skill.effects.discardCard;

	public class DiscardCardQueuedEvent : TimedQueuedEvent
	{
		private const int DISCARD_TIME_MS = 30 * 1000;

		private DiscardCardBySkillController _controller;
		
		public DiscardCardQueuedEvent() : base(DISCARD_TIME_MS)
		{
		}

		public override void onStart()
		{
			base.onStart();
			_controller = new DiscardCardBySkillController(_navigator);
			_controller.show();
		}

		public override void onEnd()
		{
			_controller.close();
		}

		/// <summary>
		/// DiscardCardTimeOutEvent calls this only while this is the running event, so onStart has
		/// already created _controller.
		/// </summary>
		public void onReceiveTimedOut()
		{
			_controller.onFail();
		}

		public override bool checkEndCondition()
		{
			return base.checkEndCondition() || _controller.canBeClosed;
		}

	}
}
