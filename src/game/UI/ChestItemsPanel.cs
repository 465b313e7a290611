/*
 * Shows the player's chest slots in the lobby and turns clicks on them into the matching chest
 * dialog. Start gives each serialized item a model built from the player's chest at the same
 * index, and the slot-indexed notifications forward to the item at that index. Click handlers are
 * attached in OnEnable and detached in OnDisable, so a disabled panel does not react to clicks.
 */
using game.chest;
using UnityEngine;
using game.UI.lobby;

namespace game.UI
{
    public sealed class ChestItemsPanel : core.UIController
    {
        private Game Game => Game.Instance;
        [SerializeField]
        private lobby.LobbyChestItemController[] _chestItemsList;

        private lobby.LobbyChestItemController _itemWithActiveTooltip;

        protected override void Start()
        {
            base.Start();

            for (int i = 0; i < _chestItemsList.Length; i++)
            {
                var item = _chestItemsList[i];
                // Array position i is the chest slot number, cast to sbyte for getChest.
                var curChest = Game.player.getChest((sbyte)i);
                item.ApplyModel(new LobbyChestItemModel(curChest));
            }
        }

        /// <summary>
        /// slot is used directly as an index into _chestItemsList, so it must be below the number
        /// of serialized items.
        /// </summary>
        public void onChestOpened(sbyte slot)
        {
            _chestItemsList[slot].ShowEmptySlot();
        }

        public void onChestUnlockingStarted(sbyte slot)
        {
            _chestItemsList[slot].SetOpening();
        }

        public void onUnlockingConfirmed(sbyte slot)
        {
            _chestItemsList[slot].OnUnlockingConfirmed();
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            foreach(var item in _chestItemsList)
            {
                item.Clicked += OnChestItemClicked;
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            foreach (var item in _chestItemsList)
            {
                item.Clicked -= OnChestItemClicked;
            }
        }

        private void OnChestItemClicked(LobbyChestItemController item)
        {
            var chest = item.Model.ChestInfo;

            if (item.Model.IsEmpty)
            {
                // Only one empty-slot tooltip stays open: a different item's tooltip is hidden
                // first, and clicking the same item again just shows it again.
                if (_itemWithActiveTooltip != null && item != _itemWithActiveTooltip)
                {
                    _itemWithActiveTooltip.HideTooltip();
                }
                _itemWithActiveTooltip = item;
                _itemWithActiveTooltip.ShowTooltip();
                return;
            }

            if (chest.isUnlocked())
            {
                var chestOpenedView = Game.UIManager.OpenDialog<dialogs.OpenChestDialogController>();
                chestOpenedView.Init(chest, this, "time_open");
                return;
            }

            // Checked after the unlocked case: an unlocking chest, or a locked one while another
            // chest is already unlocking, gets the open-now dialog; any other chest falls through
            // to the unlock dialog.
            if (chest.isUnlocking() || (chest.isLocked() && Game.player.hasUnlockingChest()))
            {
                var chestOpenNowView = Game.UIManager.OpenDialog<dialogs.OpenNowChestDialogController>();
                chestOpenNowView.Init(chest, this);
                return;
            }

            var chestUnlockView = Game.UIManager.OpenDialog<dialogs.UnlockChestDialogController>();
            chestUnlockView.Init(chest, this);
        }
    }
}
