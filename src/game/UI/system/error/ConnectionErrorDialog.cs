/*
 * Error dialog for connection, network and server-maintenance failures, with a retry button. The
 * constructor picks the message key from the error id. Closing the dialog raises onCloseAction and
 * then asks the RequestQueue singleton to make its request.
 */
using com.galmetia.net.requests;

namespace game.UI.system.error
{
	public class ConnectionErrorDialog : ErrorDialog
	{
		public ConnectionErrorDialog(int errorId)
		{
            setButtonText("Misc/RETRY");

            switch (errorId)
            {
                case RequestEnq.ERROR_CONNECTION:
                    setErrorText("Errors/ERROR_CONNECTING");
                    break;

                case RequestEnq.ERROR_NETWORK:
                    setErrorText("Errors/ENABLE_NETWORK");
                    break;

                case RequestEnq.ERROR_SERVER_MAINTANCE:
                    setErrorText("Errors/SERVER_MAINTANCE");
                    break;

                // Any other id leaves the message text unset; only the retry button label is
                // written.
                default:
                    break;
            }
        }

		override protected void onClose()
		{
			base.onClose();
			RequestQueue.getInstance().makeRequest();
		}
	}
}
