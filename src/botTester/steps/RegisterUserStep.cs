/*
 * Registers a new account. On success the returned key joins the KeysManager pool and the step
 * completes, while a failure fails the whole environment.
 */
using botTester.steps.stepBase;
using game.player;
using botTester.actions;

namespace botTester.steps
{
	public class RegisterUserStep : BotStep
	{
		public RegisterUserStep () : base ()
		{
		}

		public override void onStart ()
		{
			_environment.actionFactory.registerUser(onUserRegistered, onFail);
		}

		public void onUserRegistered(string key)
		{
			TMain.instance().getKeysManager().addNewKey(key);
			_complete = true;
		}

		public override void tick ()
		{
			base.tick ();
		}
	}
}
