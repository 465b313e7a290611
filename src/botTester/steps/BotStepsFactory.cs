/*
 * Creates a new step object for a BotSteps id, so every script gets its own step instances; BASE
 * and any other unmatched id return null.
 */
using botTester.steps.stepBase;

namespace botTester.steps
{
	public class BotStepsFactory
	{
		public BotStepsFactory ()
		{
		}

		public static BotStep getStep(BotSteps stepId)
		{
            switch (stepId) {
                case BotSteps.REGISTER_USER:
                    return new RegisterUserStep();
                case BotSteps.LOGIN:
                    return new LoginStep();
                case BotSteps.FIND_OPPONENT:
                    return new FindOpponentStep();

                case BotSteps.BATTLE_STEP:
                    return new BattleStep();

                case BotSteps.MULLIGAN_STEP:
                    return new MulliganStep();

                case BotSteps.FINISH_TUTORIAL:
                    return new FinishTutorialStep();
            }

			return null;
		}
	}
}
