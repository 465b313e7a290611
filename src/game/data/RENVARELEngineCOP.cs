/*
 * Holds the catalogue in public tables on one static instance, and the getters read those tables.
 * Channel stats have two sources: the catalogue's own table and a stats manager that readStats
 * fills from server packs. getYoutubeChannelStats answers from the catalogue's table while the
 * manager's version is still the default. GetPremiumStuffInfo finds a store product id across both
 * pack tables.
 */
using System.Collections.Generic;
using com.galmetia.utils.serialization;

namespace game.data
{
    /// <summary>
    /// The game's catalogue, filled once by RENVARELEngineCOPParser from cop.dat: creators, their
    /// channel stats, cards, starting and tutorial decks, chests, chest unlock prices, premium
    /// packs and emotion videos. Live channel stats come from the server through readStats.
    /// </summary>
    public class RENVARELEngineCOP
    {
        /// <summary>
        /// Built with the class, so every caller shares the same tables.
        /// </summary>
        public static readonly RENVARELEngineCOP instance = new RENVARELEngineCOP();

        public Dictionary<int, YoutuberInfo> youtuberInfos = new Dictionary<int, YoutuberInfo>();
        public Dictionary<int, YoutubeChannelStats> youtubeChannelStats = new Dictionary<int, YoutubeChannelStats>();
        public Dictionary<int, CardInfo> cardInfos = new Dictionary<int, CardInfo>();
        public List<int> starterCardInfos = new List<int>();
        public List<int> defaultDeckCardInfos = new List<int>();
        public List<int> debugDeckCardInfos = new List<int>();
        public List<int> tutorialDeckInfos = new List<int>();
        public List<int> tutorialBotDeckInfos = new List<int>();
        public List<UnlockPriceElementInfo> unlockPriceElementInfos = new List<UnlockPriceElementInfo>();
        /// <summary>
        /// Maps hours of chest unlock time to a price, read through getUnlockPriceByHours.
        /// </summary>
        public Histogram unlockChestPrice = new Histogram();
        public Dictionary<int, CardsPacksInfo> cardsPacksInfos = new Dictionary<int, CardsPacksInfo>();
        public Dictionary<int, CoinsPacksInfo> coinsPacksInfos = new Dictionary<int, CoinsPacksInfo>();
        public MergeFragmentsInfo mergeFragmentsInfo = new MergeFragmentsInfo();
        public Dictionary<int, ChestInfo> chestInfos = new Dictionary<int, ChestInfo>();
        public Dictionary<int, EmotionVideoInfo> emotionVideoInfos = new Dictionary<int, EmotionVideoInfo>();

        private YoutubeChannelStatsManager _statsManager;

        /// <summary>
        /// The manager is created only on first use, by a stats read, an update or a version query.
        /// </summary>
        private YoutubeChannelStatsManager statsManager
        {
            get
            {
                if (_statsManager == null)
                    _statsManager = new YoutubeChannelStatsManager();
                return _statsManager;
            }
        }

        /// <summary>
        /// This and the other id getters index the dictionary directly, so an id missing from the
        /// table throws KeyNotFoundException rather than returning null.
        /// </summary>
        public CardInfo getCardInfo(int type)
        {
            return cardInfos[type];
        }

        public YoutuberInfo getYoutuberInfo(int youtuberId)
        {
            return youtuberInfos[youtuberId];
        }

        /// <summary>
        /// The stats the server sent last, or the catalogue's own while none were sent.
        /// </summary>
        public YoutubeChannelStats getYoutubeChannelStats(int youtuberId)
        {
            // Before any readStats moves the version off its default, the catalogue's table
            // answers. After that, the manager's current stats answer.
            if (statsManager.isVersionDefault())
                return getDefaultYTChannelStats(youtuberId);
            return statsManager.getCurrentStats(youtuberId);
        }

        public YoutubeChannelStats getDefaultYTChannelStats(int youtuberId)
        {
            return youtubeChannelStats[youtuberId];
        }

        public EmotionVideoInfo getEmotionVideoInfo(int type)
        {
            return emotionVideoInfos[type];
        }

        public ChestInfo getChestInfo(int type)
        {
            return chestInfos[type];
        }

        public int getUnlockPriceByHours(float hours)
        {
            // The cast truncates toward zero; for example, a histogram value of 12.7 gives a price
            // of 12.
            return (int)unlockChestPrice.get(hours);
        }

        public int getMergeFragmentsAmount()
        {
            return mergeFragmentsInfo.numFragments;
        }

        public void readStats(Pack pack)
        {
            statsManager.readUpdatedStats(pack);
        }

        public int getChannelStatsCurrentVersion()
        {
            return statsManager.getCurrentVersion();
        }

        /// <summary>
        /// The card pack or coin pack sold under the store's product id; null for an unknown id.
        /// </summary>
        public PremiumStuffInfo GetPremiumStuffInfo(string productId)
        {
            // Card packs are searched before coin packs, so an id present in both tables returns
            // the card pack. Ids are compared with ordinal string equality.
            foreach (var info in cardsPacksInfos.Values)
            {
                if (info.storeID() == productId)
                    return info;
            }
            foreach (var info in coinsPacksInfos.Values)
            {
                if (info.storeID() == productId)
                    return info;
            }
            return null;
        }
    }
}
