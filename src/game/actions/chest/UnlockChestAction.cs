/*
 * Starts unlocking the chest in a slot. The reply's int goes to the chest's startUnlock, then
 * onEnd receives the chest's slot.
 */
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using game.chest;
using game.player;
using System;

namespace game.actions.chest
{
    public class UnlockChestAction : ChestAction
    {
        private Action<sbyte> onEnd;

        public UnlockChestAction()
        {
        }

        public void unlockChest(PlayerChest chest, RENVARELPlayer player, Action<sbyte> onEnd)
        {
            this.onEnd = onEnd;
            RequestParameterList parameters = this.packParameters(RENVARELActions.CHEST_UNLOCK, chest, player);
            this.perform(parameters);
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            // The chest was stored by packParameters when the request was built.
            this._chest.startUnlock(pack.getInt());

            this.onEnd(this._chest.Slot);
        }
    }
}
