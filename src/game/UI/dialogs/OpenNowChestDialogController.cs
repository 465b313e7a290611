/*
 * Dialog that offers to open a chest right away. Init stores the chest and panel and calls
 * UpdateUI, which fills the name, fragment and coin texts. UpdateUI also starts a coroutine that
 * refreshes the price and timer every second until the chest unlocks. Open-now either reports too
 * few coins or hands the chest to the open-chest dialog.
 */
using I2.Loc;
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using game.chest;


namespace game.UI.dialogs
{
  public sealed class OpenNowChestDialogController : UIDialogController
  {
    [SerializeField] private TextMeshProUGUI _chestTypeText;
    [SerializeField] private TextMeshProUGUI _fragmentsValueText;
    [SerializeField] private TextMeshProUGUI _coinsValueText;
    [SerializeField] private TextMeshProUGUI _unlockingTimeText;
    [SerializeField] private TextMeshProUGUI _openNowText;
    [SerializeField] private Button _openNowButton;
    [SerializeField] private Button _closeButton;

    private PlayerChest _chest;

    /// <summary>
    /// A null value means no timer is running, which lets UpdateUI start at most one timer.
    /// </summary>
    private Coroutine _timerCoroutine;
    ChestItemsPanel _panel;

    protected override void OnEnable()
    {
      base.OnEnable();
      UIUtil.AddListener(_closeButton, Close);
      UIUtil.AddListener(_openNowButton, OnOpenNowClicked);
    }

    protected override void OnDisable()
    {
      base.OnDisable();
      UIUtil.RemoveListener(_closeButton, Close);
      UIUtil.RemoveListener(_openNowButton, OnOpenNowClicked);
      // Stops the timer when the dialog is hidden and clears the handle, so the next Init starts a
      // new one.
      if (_timerCoroutine != null)
      {
        StopCoroutine(_timerCoroutine);
        _timerCoroutine = null;
      }
    }

    public void Init(PlayerChest chest, ChestItemsPanel panel)
    {
      _panel = panel;
      _chest = chest;
      UpdateUI();
    }

    private void UpdateUI()
    {
      if (_timerCoroutine == null)
        _timerCoroutine = StartCoroutine(TimerCoroutine());

      var info = _chest.getInfo();

      _chestTypeText.text = LocalizationManager.GetTranslation("Chests/" + info.getName());
      _fragmentsValueText.text = info.getFragmentsText();
      _coinsValueText.text = info.getCoinsText();
    }

    private void UpdateTimerText()
    {
      // A positive price shows the buy label followed by the currency sprite tag and the amount. A
      // price of zero or less shows the free label.
      int unlockPrice = _chest.getUnlockPrice();
      if (unlockPrice > 0)
      {
        string txt = LocalizationManager.GetTranslation("Chests/BUY_CHEST");
        string dcoinsImg = TextTagsFactory.GetSpriteTag("dcoin");
        _openNowText.text = string.Format("{0} {1} {2}", txt, dcoinsImg, unlockPrice.ToString());
      }
      else
      {
        _openNowText.text = LocalizationManager.GetTranslation("Chests/OPEN_FOR_FREE");
      }

      // While the chest is locked, the timer line shows the busy label instead of a countdown.
      if (_chest.isLocked())
      {
        _unlockingTimeText.text = LocalizationManager.GetTranslation("Chests/CHEST_IS_BUSY");
      }
      else
      {
        _unlockingTimeText.text = LocalizationManager.GetTranslation("Chests/UNLOCKING_TIMER") + " "
          + GetUnlockingTimeString(_chest.getTimeToUnlock());
      }
    }

    private IEnumerator TimerCoroutine()
    {
      // Runs once per second of scaled time. If the chest is already unlocked when the coroutine
      // starts, it goes straight to the open state.
      while (!_chest.isUnlocked())
      {
        UpdateTimerText();
        yield return new WaitForSeconds(1);
      }
      // The timer line is hidden, so the open label is moved to x = 0, keeping its y and z.
      var prev = _openNowText.rectTransform.localPosition;
      _openNowText.rectTransform.localPosition = new Vector3(0, prev.y, prev.z);
      _openNowText.text = LocalizationManager.GetTranslation("Chests/CHEST_OPEN_BUTTON");
      _unlockingTimeText.gameObject.SetActive(false);
      _timerCoroutine = null;
    }

    private void OnOpenNowClicked()
    {
      Game game = Game.Instance;
      // If the price is above the player's coins, the info dialog opens and this dialog stays
      // open. A price equal to the coins counts as affordable.
      if (_chest.getUnlockPrice() > game.player.Coins)
      {
        InfoDialogController notEnoughCoinsDialog = game.UIManager.OpenDialog<InfoDialogController>();
        notEnoughCoinsDialog.setText(
                LocalizationManager.GetTranslation("Chests/ENOUGH_MONEY_TITLE"),
                LocalizationManager.GetTranslation("Chests/ENOUGH_MONEY_BODY")
                );
      }
      else
      {
        Close();
        OpenChestDialogController chestController = game.UIManager.OpenDialog<OpenChestDialogController>();
        chestController.Init(_chest, _panel, "coins_open");
      }
    }

    /// <summary>
    /// Leading zero units are dropped. For example, 1 h 5 min 7 s gives 01:05:07, 0 h 5 min 7 s
    /// gives 05:07, and 7 s gives 07. Minutes print even when zero if hours are present.
    /// </summary>
    private string GetUnlockingTimeString(TimeSpan waitingTime)
    {
      string result = string.Empty;
      if (waitingTime.Hours > 0)
      {
        result += string.Format("{0:D2}:", waitingTime.Hours);
      }
      if (waitingTime.Minutes > 0 || waitingTime.Hours > 0)
      {
        result += string.Format("{0:D2}:", waitingTime.Minutes);
      }
      result += string.Format("{0:D2}", waitingTime.Seconds);
      return result;
    }
  }
}
