/*
 * Parameter keys, each pushed right before its value, as ChestAction does with CHEST_SLOT followed
 * by the slot number.
 */
using com.galmetia.net.requests;

namespace game.actions
{
    public class RENVARELRequestParameters
    {
        public const string CARD_SN = "csn";
        public const string DECK_ID = "did";
        public const string CHEST_SLOT = "chsl";
        public const string COINS = "coins";
        public const string YOUTUBER_ID = "ytid";
        public const string CHANNEL_STATS_VERSION = "ycsv";
        public const string RENVAREL_EMAIL = "dm_em";
        public const string RENVAREL_PASSWORD = "dm_pw";
        public const string FIREBASE_DYNAMIC_LINK = "fdl";
    }
}
