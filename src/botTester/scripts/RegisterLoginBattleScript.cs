/*
 * Builds the full bot run as a fixed order of steps: register an account, log in, finish the
 * tutorial, find an opponent, take the mulligan, then play the battle.
 */
using botTester.steps.stepBase;
using botTester.steps;
using game.battle;
using botTester.battle;
using game.utils;

namespace botTester.scripts
{
	public class RegisterLoginBattleScript : BotScript
	{
		public RegisterLoginBattleScript () : base ()
		{
			put( BotSteps.REGISTER_USER );


			// Login takes the first free key from KeysManager, which need not be the one just
			// registered.
			put( BotSteps.LOGIN );

            put( BotSteps.FINISH_TUTORIAL );
			
			//4 step - find opponent
			put( BotSteps.FIND_OPPONENT );


			put( BotSteps.MULLIGAN_STEP );

			//6 step - play battle
			put( BotSteps.BATTLE_STEP );

		}

	}
}
