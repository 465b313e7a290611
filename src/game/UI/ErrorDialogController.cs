/*
 * Error dialog that shows a message and a button caption, and closes itself when that single
 * button is pressed.
 */
using game.UI.dialogs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI
{
	public class ErrorDialogController : dialogs.UIDialogController
	{

        [SerializeField]
        private Button _button;
        [SerializeField]
        private TextMeshProUGUI _errorText;
		[SerializeField]
		private TextMeshProUGUI _buttonText;

        protected override void OnEnable()
        {
            base.OnEnable();
            // The listener is added on enable and removed on disable, so turning the object off
            // and on does not stack duplicate click handlers.
            UIUtil.AddListener(_button, OnResumeButtonClicked);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            UIUtil.RemoveListener(_button, OnResumeButtonClicked);
        }

        public void setErrorText(string text)
        {
            _errorText.text = text;
        }

		public void setButtonText(string text)
		{
            _buttonText.text = text;
        }

		private void OnResumeButtonClicked()
		{
			Close();
		}

	}
}
