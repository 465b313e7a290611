/*
 * Opens a chest by paying its unlock price in coins. The request carries the chest slot and
 * getUnlockPrice, and the reply gives the price actually paid and a coin reward. These are applied
 * to the player before the rest of the pack is read as the chest contents. The changed fragments
 * become a comma list for analytics, and onEnd receives them with the coin reward.
 */
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using game.chest;
using game.player;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace game.actions.chest
{
    public class OpenChestAction : ChestAction
    {
        /// <summary>
        /// Only passed on to analytics.
        /// </summary>
        private string _openType = string.Empty;
        private Action<HashSet<CardFragment>, int> onEnd;
        public OpenChestAction()
        {
        }

        public void openChest(PlayerChest chest, RENVARELPlayer player, string openType, Action<HashSet<CardFragment>, int> onEnd)
        {
            _openType = openType;
            var parameters = this.packParameters(RENVARELActions.CHEST_OPEN, chest, player);

            this.onEnd = onEnd;

            parameters.pushPairInt(RENVARELRequestParameters.COINS, chest.getUnlockPrice());

            this.perform(parameters);
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            // Reply order: these two ints come before the chest data that player.openChest reads
            // from the same pack.
            int pricePaid = pack.getInt();
            int coinsReward = pack.getInt();

            RENVARELPlayer player = (RENVARELPlayer)this._player;
            // With price 50 and reward 20 the player ends 30 coins down.
            player.subCoins(pricePaid);
            player.addCoins(coinsReward);

            

            var fragmentsDiff = player.openChest(this._chest, pack);

            string stringReward = getStringReward(fragmentsDiff);

            //tracker
            string paramTime = DateTime.Now.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US"));
            RENVARELAnalyticsTracker.Instance.OpenFragmentChestTracker(paramTime, _openType, stringReward, coinsReward);
            //end
            this.onEnd(fragmentsDiff, coinsReward);
        }

        /// <summary>
        /// Lists each fragment's YoutuberId in set order, so ids 4 and 9 give "4,9".
        /// </summary>
        public string getStringReward(HashSet<CardFragment> fragmentsDiff)
        {
            string stringReward = string.Empty;
            foreach (var fragment in fragmentsDiff)
            {
                stringReward += fragment.YoutuberId + ",";
            }
            // Drops the trailing comma; an empty set gives an empty string.
            stringReward = stringReward.TrimEnd(',');
            return stringReward;
        }
    }
}
