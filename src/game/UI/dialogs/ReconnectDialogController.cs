/*
 * Dialog with one reconnect button, which closes the dialog and then starts loading the player's
 * login data again using the user key from the key manager.
 */
using core.online.auth.actions;
using core.online.auth.key;
using game.UI.dialogs;
using UnityEngine.UI;

namespace game.ui.dialogs
{
    public class ReconnectDialogController : UIDialogController
    {
        [UnityEngine.SerializeField]
        private Button _reconnectButton;

        protected override void OnEnable()
        {
            base.OnEnable();

            UIUtil.AddListener(_reconnectButton, this.OnReconnectButtonClick);
            
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            UIUtil.RemoveListener(_reconnectButton, this.OnReconnectButtonClick);
        }

        private void OnReconnectButtonClick()
        {
            // invoke close dialog logic.
            this.Close();

            // Get last key, and autologin again.
            var userKey = UserKeyManager.getInstance().getUserKey(string.Empty);
            // This runs after Close, so the dialog is already dismissed while the login load
            // proceeds.
            AuthenticationActionFactory.loadPlayerLoginDataAction.load(userKey);
        }
    }
}
