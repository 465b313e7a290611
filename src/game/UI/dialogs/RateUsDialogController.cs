/*
 * Star-rating dialog. Each star button sets a zero-based choice and lights every star icon up to
 * it. OK reports the choice to the callback passed to Init, while the close button dismisses the
 * dialog without reporting anything.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI.dialogs
{
    public class RateUsDialogController : UIDialogController
	{

		[SerializeField]
		private Button _okButton;
		[SerializeField]
		private Button _closeButton;
		[SerializeField]
		private Button[] _starButtons;
		[SerializeField]
		private GameObject[] _starIcons;

		/// <summary>
		/// Starts at 0, so pressing OK without touching a star reports 1.
		/// </summary>
		private int _rateValue;
		private Action<int> _resultCallback;

		public void Init(Action<int> resultCallback)
		{
			_resultCallback = resultCallback;
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			UIUtil.AddListener(_okButton, OnOkClicked);
			UIUtil.AddListener(_closeButton, OnCloseClicked);

			for (int i = 0; i < _starButtons.Length; i++)
			{
				// A copy of i, so each lambda captures its own index instead of the shared loop
				// variable.
				int ratingNumber = i;
				_starButtons[i].onClick.AddListener(() =>
				{
					this.SetRate(ratingNumber);
				});
			}
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			UIUtil.RemoveListener(_okButton, OnOkClicked);
			UIUtil.RemoveListener(_closeButton, OnCloseClicked);

			// The star lambdas are new instances on each enable, so they are removed all at once.
			for (int i = 0; i < _starButtons.Length; i++)
			{
				_starButtons[i].onClick.RemoveAllListeners();
			}
		}

		private void OnCloseClicked()
		{
			Close();
		}

		private void OnOkClicked()
		{
			CallbackAndClose(_rateValue);
		}

		private void SetRate(int value)
		{
			_rateValue = value;
			UpdateStars();
		}

		private void UpdateStars()
		{
			for (int i = 0; i < _starIcons.Length; i++)
			{
				// Icons from index 0 through the choice are active. For example, a choice of 2
				// lights the first three stars.
				if (i <= _rateValue)
				{
					_starIcons[i].SetActive(true);
				}
				else
				{
					_starIcons[i].SetActive(false);
				}
			}
		}

		private void CallbackAndClose(int value)
		{
			Close();
			//All rating values are counted from 1.
			if (_resultCallback != null)
			{
				// For example, tapping the third star gives 2 here, which is reported as 3. Close
				// has already run, so the callback fires after the dialog is closed.
				value++;
				_resultCallback.Invoke(value);
			}
		}
	}
}
