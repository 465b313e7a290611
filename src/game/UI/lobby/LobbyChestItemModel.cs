/*
 * An observable holder for the PlayerChest of one lobby chest slot, where a null chest marks the
 * slot as empty.
 */
using UnityEngine;
using game.chest;
using core.common.observer;

namespace game.UI.lobby
{
    public sealed class LobbyChestItemModel : Observable
    {
        public PlayerChest ChestInfo;

        public LobbyChestItemModel(PlayerChest chest)
        {
            ChestInfo = chest;
        }

        public bool IsEmpty => ChestInfo == null;
    }
}
