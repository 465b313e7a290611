namespace botTester.scripts
{
    /// <summary>
    /// Scripts a test bot can run, each with a fixed number.
    /// </summary>
    public enum BotScripts
    {
        REGISTER_AND_LOGIN = 0,
        BATLLE = 1,
    }
}
