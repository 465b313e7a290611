/*
 * Shows error dialogs through the global ErrorDialogFactory, or only logs them when the app has
 * showErrors off. Critical errors get a callback that exits the app.
 */
using com.galmetia.app.common;
using core.common.app;
using UnityEngine;

namespace game.error {
public class ErrorNavigator {

	public ErrorNavigator() {
	}

	public void showError(int errorDialogID, int errorCode, bool critical) {
		if (!App.instance().showErrors) {
			Debug.LogError("Error: errorDialogID" + errorDialogID + "\nError =" + errorCode);
			return;
		}
		
		ErrorDialogFactory.getInstance().getDialog(errorDialogID, errorCode, critical ? closeGame : null);		
	}

	private void closeGame() {
		App.instance().exit();
	}
}
}
