/*
 * Handles the server's reply to a receipt verification request for an in-game purchase.
 * ShowWaitDialog opens a processing dialog with its OK button hidden and keeps it in _waitDialog.
 * On success, onComplete reuses that same dialog: it grants the purchased item and shows the OK
 * button with a success message. On failure, onFail closes the dialog and opens an error dialog
 * instead. ShowWaitDialog has to run before a reply arrives, because onComplete reads _waitDialog.
 */
using I2.Loc;
using com.galmetia.app.common;
using game.data;
using game.player;
using game.UI;
using game.UI.dialogs;

namespace core.common.app.platform
{
    public class RENVARELVerifyReceiptAction : VerifyReceiptAction
    {
        protected InfoDialogController _waitDialog;

        public RENVARELVerifyReceiptAction() {}

        protected override void onComplete(com.galmetia.utils.serialization.Pack pack, com.galmetia.net.requests.RequestParameterList parameters)
        {
            // The reply carries the verified product id, which is looked up in the engine's
            // premium catalogue. An unknown id leaves the wait dialog as it is.
            string productID = pack.getUTF();
            PremiumStuffInfo premiumStuffInfo = RENVARELEngineCOP.instance.GetPremiumStuffInfo(productID);
            if (premiumStuffInfo != null)
            {
                RENVARELPlayer player = Game.Instance.player;
                premiumStuffInfo.reward(player);
                _waitDialog.OkButton.gameObject.SetActive(true);
                _waitDialog.setText(
                    LocalizationManager.GetTranslation("Monetization/PAYMENT_SUCCESSFUL_TITLE"),
                    LocalizationManager.GetTranslation("Monetization/PAYMENT_SUCCESSFUL_TEXT")
                );
            }
        }

        protected override int onFail(int status, com.galmetia.net.requests.RequestParameterList parameters, com.galmetia.utils.serialization.Pack pack)
        {
            if (_waitDialog != null)
            {
                _waitDialog.Close();
            }
            
            // Status 113 gets its own localized payment message. Any other status number is
            // formatted into the generic failure title, so it appears in the dialog.
            if (status == 113)
            {
                Game game = App.instance() as Game;
                ErrorDialogController errorDialog = game.UIManager.OpenDialog<ErrorDialogController>();
                errorDialog.setErrorText(LocalizationManager.GetTranslation("Monetization/PAYMENT_RALLEDOR_ERROR"));
            }
            else
            {
                // The title template takes the status as its {0} argument. The dialog shows the
                // text first and the title on the line below it.
                string title = string.Format(LocalizationManager.GetTranslation("Misc/FAIL_UNPREDICTED_TITLE"), status);
                string message = LocalizationManager.GetTranslation("Misc/FAIL_UNPREDICTED_TEXT");

                ErrorDialogController errorDialog = Game.Instance.UIManager.OpenDialog<ErrorDialogController>();
                errorDialog.setErrorText(message + "\n" + title);
            }
            return 1;
        }

        protected void ShowWaitDialog()
        {
            Game game = Game.Instance;
            _waitDialog = game.UIManager.OpenDialog<InfoDialogController>();
            _waitDialog.setText(string.Empty, LocalizationManager.GetTranslation("Misc/PROCESSING"));
            // The OK button stays hidden until a successful reply shows it again.
            _waitDialog.OkButton.gameObject.SetActive(false);
        }
    }
}
