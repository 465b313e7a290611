/*
 * Error dialog with a reload button: closing it raises onCloseAction and then restarts through the
 * App instance cast to ServerLinkedApp.
 */
using com.galmetia.app.common;
using core.online.serverLinkedApp;

namespace game.UI.system.error
{
	public class ReloadableErrorDialog : ErrorDialog
	{
		public ReloadableErrorDialog()
		{
			setButtonText("Misc/RELOAD");
		}
	
        override protected void onClose()
		{
            base.onClose();
			ServerLinkedApp app = App.instance() as ServerLinkedApp;
			
			app.goRestart();
		}
	}
}
