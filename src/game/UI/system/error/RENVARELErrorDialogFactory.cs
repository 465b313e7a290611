/*
 * Chooses and opens an error dialog for an error id: creating any ErrorDialog already shows it, so
 * getDialog returns nothing. The three request errors share ConnectionErrorDialog, server and sync
 * errors also receive errorCode, and an id with no case throws NullReferenceException naming both
 * numbers.
 */
using com.galmetia.net.requests;
using core.common.app;
using com.galmetia.app.common;
using System;

namespace game.UI.system.error
{
    public class RENVARELErrorDialogFactory : ErrorDialogFactory
    {
        public override void getDialog(int errorId, int errorCode = -1, Action onClose = null)
        {
            ErrorDialog errorDialog;
			
            switch (errorId)
            {
                case RequestEnq.ERROR_CONNECTION:
                case RequestEnq.ERROR_NETWORK:
                case RequestEnq.ERROR_SERVER_MAINTANCE:
                    errorDialog = new ConnectionErrorDialog(errorId);
                    break;
                case ErrorCode.SERVER_ERROR:
					errorDialog = new ServerErrorDialog(errorCode);
                    break;
                case ErrorCode.SYNC_ERROR:
					errorDialog = new SyncErrorDialog(errorCode);
                    break;
                case ErrorCode.UPDATE_NEEDED:
					errorDialog = new UpdateGameDialog();
                    break;
                case ErrorCode.BANNED:
	                errorDialog = new YouAreBannedDialog();
                    break;
	            case CustomErrors.DISCONNECTED_OVERRIDE:
		            errorDialog = new DisconnectedErrorDialog();
		            break;
				default:
                    throw new
                    NullReferenceException("No error dialog for error: " + errorId + "" +
                                           " | " + errorCode + " (see ErrorCode class)");
            }
            // The caller's onClose joins onCloseAction after the dialog is open; every override
            // calls base.onClose first, so it runs before the retry, restart or update link.
            if (errorDialog != null && onClose != null)
            {
	            errorDialog.onCloseAction += onClose;
            }
        }
    }
}
