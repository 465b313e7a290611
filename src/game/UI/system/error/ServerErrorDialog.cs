/*
 * Shows the translated unexpected-failure text with errorCode in place of {0}; closing it restarts
 * the app.
 */
namespace game.UI.system.error
{
	public class ServerErrorDialog : ReloadableErrorDialog
	{
		public ServerErrorDialog(int errorCode)
		{
			setErrorTextRaw(string.Format(getLocalizedText("Misc/FAIL_UNPREDICTED_TEXT"), errorCode));
		}
	}
}
