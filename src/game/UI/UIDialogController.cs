/*
 * Dialog base whose Close runs OnClose, which by default asks the game's UI manager to close it,
 * then notifies Closed listeners.
 */
using System;

namespace game.UI
{
	public abstract class UIDialogController:dialogs.UIDialogController
	{
		public event Action<UIDialogController> Closed;

		private void OnDestroy()
		{
			// Drops all subscribers so a destroyed dialog keeps no listener alive.
			Closed = null;
		}

		public void Close()
		{
			OnClose();
			Closed?.Invoke(this);
		}

		protected virtual void OnClose()
		{
			Game.Instance.UIManager.CloseDialog(this);
		}
	}
}
