namespace botTester.steps.stepBase
{
    /// <summary>
    /// Bot steps numbered from registration through to battle.
    /// </summary>
    public enum BotSteps
    {
        REGISTER_USER = 0,
        LOGIN = 1,
        FINISH_TUTORIAL = 2,
        FIND_OPPONENT = 3,
        MULLIGAN_STEP = 4,
        BATTLE_STEP = 5,
    }
}
