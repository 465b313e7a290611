/*
 * Base class for the email login and register actions; it maps server failure codes to localized
 * error dialogs. Subclasses set _controller before sending, because onFail first turns off that
 * controller's spinner. Five known codes then each show a message; other codes fall through to
 * MMOAction's handling.
 */
using game.login;
using I2.Loc;
using com.galmetia.utils.serialization;
using com.galmetia.net.requests;
using game.UI;
using core.online.serverLinkedApp;

namespace game.actions.login
{
	public class RENVARELAuthAction : MMOAction
	{
		/// <summary>
		/// Set by each subclass's request method; it is null until then, and onFail dereferences
		/// it.
		/// </summary>
		protected LoginSceneController _controller;

		public RENVARELAuthAction() : base() { }

		protected override int onFail(int status, RequestParameterList parameters, Pack pack)
		{
			_controller.DeactivateSpinner();
			switch (status)
			{
				// Each known status shows its own localized message and returns processOK as handled;
				// unknown statuses go to the base handler.
				case RENVARELResponseCode.BAD_CREDENTIALS:
					ShowErrorDialog(LocalizationManager.GetTranslation("Errors/SOMETHING_WRONG"));
					return processOK;
				case RENVARELResponseCode.RALLEDOR_ACCOUNT_ALREADY_MERGED:
					ShowErrorDialog(LocalizationManager.GetTranslation("Misc/RALLEDOR_ACCOUNT_ALREADY_MERGED"));
					return processOK;
				case RENVARELResponseCode.EMAIL_ALREADY_EXISTS:
					ShowErrorDialog(LocalizationManager.GetTranslation("Misc/EMAIL_ALREADY_EXISTS"));
					return processOK;
				case RENVARELResponseCode.INVALID_EMAIL_FORMAT:
					ShowErrorDialog(LocalizationManager.GetTranslation("Misc/INVALID_EMAIL_FORMAT"));
					return processOK;
				case RENVARELResponseCode.PASSWORD_IS_NOT_STRONG_ENOUGH:
					ShowErrorDialog(LocalizationManager.GetTranslation("Misc/PASSWORD_IS_NOT_STRONG_ENOUGH"));
					return processOK;
				default:
					return base.onFail(status, parameters, pack);
			}
		}

		/// <summary>
		/// Opens a new error dialog through the game's UI manager for each message.
		/// </summary>
		private void ShowErrorDialog(string msg)
		{
			ErrorDialogController dialog = Game.Instance.UIManager.OpenDialog<ErrorDialogController>();
			dialog.setErrorText(msg);
		}
	}
}
