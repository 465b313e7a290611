/*
 * Tells the player to update the game; closing raises onCloseAction and then opens the update page
 * URL from App.config through Net.Go.
 */
using com.galmetia.app.common;
using com.quarevex.net;

namespace game.UI.system.error
{
	public class UpdateGameDialog : ErrorDialog
	{
		public UpdateGameDialog()
		{
			setErrorText("Errors/YOU_HAVE_TO_UPDATE_GAME");
		}

		override protected void onClose()
		{
			base.onClose();
			Net.Go(App.config.getUpdateAppPageURL());
		}
	}
}
