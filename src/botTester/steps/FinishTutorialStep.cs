using botTester.steps.stepBase;

namespace botTester.steps
{
	public class FinishTutorialStep : BotStep
	{

		public FinishTutorialStep () : base ()
		{
		}

		/// <summary>
		/// Completes at once without waiting for any server reply.
		/// </summary>
		public override void onStart()
		{
			base.onStart ();
			_environment.actionFactory.finishTutorial(_environment.player);
			_complete = true;
		}
	}
}
