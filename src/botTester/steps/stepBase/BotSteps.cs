/*
 * Step identifiers; BotStepsFactory builds a step for every value except BASE.
 */
using botTester.login;

namespace botTester.steps.stepBase
{
	public enum BotSteps 
	{
		BASE = 0,
		REGISTER_USER,
        LOGIN,
        FIND_OPPONENT,
        MULLIGAN_STEP,
        BATTLE_STEP,
        FINISH_TUTORIAL
	}
}
