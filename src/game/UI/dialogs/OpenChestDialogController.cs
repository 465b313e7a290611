/*
 * Opens a chest and lists its rewards. Init asks the chest-open action to open the chest for the
 * current player with the given open type, passing onLoaded as the callback, and then tells the
 * panel which slot was opened. onLoaded adds one fragment item per returned fragment and a single
 * coin item when coins were added.
 */
using UnityEngine;
using UnityEngine.UI;
using game.chest;
using game.data;
using System.Collections.Generic;
using game.UI.chest;

namespace game.UI.dialogs
{
  public sealed class OpenChestDialogController : UIDialogController
  {
    [SerializeField] private OpenChestFragmentItemController _fragmentItemPrefab;
    [SerializeField] private OpenChestCoinItemController _coinItemPrefab;
    [SerializeField] private RectTransform _cardsParent;
    [SerializeField] private Button _nextButton;

    protected override void OnEnable()
    {
      base.OnEnable();
      UIUtil.AddListener(_nextButton, OnNextClicked);
    }

    protected override void OnDisable()
    {
      base.OnDisable();
      UIUtil.RemoveListener(_nextButton, OnNextClicked);
    }

    public void Init(PlayerChest chest, ChestItemsPanel panel, string openType)
    {
      game.actions.ActionFactory.openChest.openChest(chest, Game.Instance.player, openType, onLoaded);
      // The panel is notified as soon as openChest returns, whether or not onLoaded has run yet.
      panel.onChestOpened(chest.Slot);
    }

    private void onLoaded(HashSet<CardFragment> diff, int numAddedCoins)
    {
      foreach (CardFragment cardFragment in diff)
      {
        OpenChestFragmentItemController openChestCard = Instantiate(_fragmentItemPrefab, _cardsParent);
        openChestCard.ApplyModel(new OpenChestFragmentItemModel(cardFragment));
      }
      // A coin count of zero or less adds no coin item.
      if (numAddedCoins > 0)
      {
          Instantiate(_coinItemPrefab, _cardsParent);
      }
    }

    #region Callbacks

    private void OnNextClicked()
    {
      Close();
    }

    #endregion
  }
}
