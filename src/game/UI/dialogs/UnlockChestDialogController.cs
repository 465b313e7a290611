/*
 * Dialog that shows a chest's type, fragment and coin contents and its unlock time, and starts the
 * unlock. Init must be called with the chest and a panel before the dialog is used, because Init
 * fills the texts at once and the unlock button relies on both.
 */
using game.UI.core;
using game.actions;
using game.chest;
using game.data;
using game.player;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI.dialogs
{
	public sealed class UnlockChestDialogController : UIDialogController
	{

        [SerializeField] private TextMeshProUGUI _chestTypeText;
		[SerializeField] private TextMeshProUGUI _fragmentsValueText;
		[SerializeField] private TextMeshProUGUI _coinsValueText;
		[SerializeField] private TextMeshProUGUI _openButtonText;
		[SerializeField] private Button _openButton;
		[SerializeField] private Button _closeButton;

		private ChestItemsPanel _panel;
		private PlayerChest _chest;

		protected override void OnEnable()
		{
			base.OnEnable();

			UIUtil.AddListener(_closeButton, Close);
		   	UIUtil.AddListener(_openButton, OnUnlockClicked);
		}

		protected override void OnDisable()
		{
			base.OnDisable();

			UIUtil.RemoveListener(_closeButton, Close);
		   	UIUtil.RemoveListener(_openButton, OnUnlockClicked);
		}

		private void OnUnlockClicked()
		{
            var player = Game.Instance.player;
            
			// Only one chest may be unlocking at a time. If one already is, the click does nothing
			// and the dialog stays open.
			if (!player.hasUnlockingChest())
			{
				// The panel is told the slot has started before the action is issued. Its
				// onUnlockingConfirmed is passed as the completion callback.
				_panel.onChestUnlockingStarted(_chest.Slot);
                ActionFactory.unlockChest.unlockChest(_chest, player, _panel.onUnlockingConfirmed);
				Close();
			}
		}

		public void Init(PlayerChest chest, ChestItemsPanel panel)
		{
			_chest = chest;
			_panel = panel;
			UpdateUI();
		}

		private void UpdateUI()
		{
			ChestInfo chestInfo = _chest.getInfo();

            string unlockHoursText = LocalizationManager.GetTranslation("Chests/UNLOCK_HOURS");
			string hourIconTag = TextTagsFactory.GetSpriteTag("clock");
			string hoursText = LocalizationManager.GetTranslation("Misc/HOURS");
			// The label is the unlock text, the clock sprite tag, the hour count and the hour
			// suffix, with no space before the suffix.
			_openButtonText.text = string.Format("{0} {1} {2}{3}", unlockHoursText, hourIconTag, chestInfo.unlockHours, hoursText);

            // The chest's name serves as the localization key within the Chests category.
            _chestTypeText.text = LocalizationManager.GetTranslation("Chests/" + chestInfo.getName());
            _fragmentsValueText.text = chestInfo.getFragmentsText();
            _coinsValueText.text = chestInfo.getCoinsText();
		}
	}
}
