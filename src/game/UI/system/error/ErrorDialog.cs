/*
 * Base for the game's error dialogs: constructing one opens an ErrorDialogController through the
 * UI manager, and subclass constructors then fill in its texts. The controller's Closed event
 * calls the virtual onClose, whose base raises onCloseAction; subclasses add a retry, restart or
 * link after that. The set…Text methods translate localization keys, while the Raw variants pass
 * text through unchanged.
 */
using game.UI.dialogs;
using game.utils;
using I2.Loc;
using System;

namespace game.UI.system.error
{
	public class ErrorDialog
	{
        private ErrorDialogController _controller;

        public Action onCloseAction;

        public ErrorDialog()
		{
			_controller = Game.Instance.UIManager.OpenDialog<ErrorDialogController>();
			// Goes through the virtual onClose, so the override of the concrete subclass runs.
			_controller.Closed += closedDialog => { onClose(); };
		}
	
		protected void setErrorText(string text)
		{
			_controller.setErrorText(getLocalizedText(text));
		}
	
		protected void setButtonText(string text)
		{
			_controller.setButtonText(getLocalizedText(text));
		}
	
		protected void setErrorTextRaw(string text)
		{
			_controller.setErrorText(text);
		}
	
		protected void setButtonTextRaw(string text)
		{
			_controller.setButtonText(text);
		}
	
		virtual protected void onClose()
		{
			ActionUtils.SafeRaise(onCloseAction);
		}

        protected string getLocalizedText(string localeString)
        {
            return LocalizationManager.GetTranslation(localeString);
        }
    }
}
