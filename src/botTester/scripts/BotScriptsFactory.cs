/*
 * Maps a BotScripts value to a new script; only REGISTER_LOGIN_BATTLE yields one, and every other
 * value gets null.
 */
namespace botTester.scripts
{
	public class BotScriptsFactory
	{
		public BotScriptsFactory ()
		{
		}

		public static BotScript getScript(BotScripts script)
		{

            switch (script) {
                case BotScripts.REGISTER_LOGIN_BATTLE:
                    return new RegisterLoginBattleScript();
                default:
                    break;
            }

			return null;
		}
	}
}
