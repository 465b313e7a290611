/*
 * Base for dialogs. Close runs the OnClose hook, which by default asks the UI manager to close
 * this dialog, and then raises Closed. OnDestroy drops every Closed subscriber.
 */
using System;
using game.UI.core;

namespace game.UI.dialogs
{
    public abstract class UIDialogController : core.UIController
    {
        public event Action<UIDialogController> Closed;

        protected UIDialogController()
        {
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Closed = null;
        }

        public void Close()
        {
            OnClose();
            if (Closed != null)
            {
                Closed(this);
            }
        }

        protected virtual void OnClose()
        {
            Game.Instance.UIManager.CloseDialog(this);
        }
    }
}
