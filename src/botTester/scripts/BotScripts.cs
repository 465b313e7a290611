namespace botTester.scripts
{
	/// <summary>
	/// Script identifiers; BotScriptsFactory builds a script only for REGISTER_LOGIN_BATTLE.
	/// </summary>
	public enum BotScripts
	{
		REGISTER_LOGIN_BATTLE,
		REGISTER_AND_LOGIN,
		BATLLE
	}
}
