/*
 * Shows the banned notice; closing only raises onCloseAction, with no retry or restart.
 */
namespace game.UI.system.error
{
	public class YouAreBannedDialog : ErrorDialog
	{
		public YouAreBannedDialog()
		{
			setErrorText("Errors/BANNED_NOTICE");
		}
	}
}
