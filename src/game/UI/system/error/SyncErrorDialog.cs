/*
 * Reloadable dialog whose message depends on the sync reason.
 */
using core.online.serverLinkedApp;

namespace game.UI.system.error
{
	public class SyncErrorDialog : ReloadableErrorDialog
	{
		public SyncErrorDialog(int syncReason)
		{
			setErrorText(getReasonString(syncReason));
		}
		
		/// <summary>
		/// Only NEED_SYNC_RESTART_REASON has its own key; every other value falls back to the
		/// generic sync key.
		/// </summary>
		string getReasonString(int syncReason)
		{
			switch (syncReason)
			{
				case ServerLinkedApp.NEED_SYNC_RESTART_REASON:
					return "Errors/NEED_SYNC_RESTART";
			}
			
			return "Errors/NEED_SYNC";
		}
	}
}
