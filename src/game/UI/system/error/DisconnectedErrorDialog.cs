/*
 * Reloadable error dialog showing the reconnect message; closing it restarts the app.
 */
namespace game.UI.system.error
{
	public class DisconnectedErrorDialog : ReloadableErrorDialog
	{
		public DisconnectedErrorDialog()
		{
			setErrorText("Misc/RECONNECT_BODY");
		}
	}
}
