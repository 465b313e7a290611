// Stand-in for the game's server: the lobby's actions (chests, card packs, fragments, the deck and
// the receipt check of purchases), in plain rules.
using System;
using System.Collections.Generic;
using System.Globalization;
using com.galmetia.utils.serialization;
using core.common.app.platform;
using game.actions;
using game.data;
using game.deck;

namespace Server
{
    public partial class GameServer
    {
        public const int LACK_OF_RESOURCES = 18;
        public const int INVALID_PARAMETERS = 17;
        public const int PURCHASE_NOT_PAID = 113;
        public const int CARDS_PER_PACK = 3;

        private void RegisterLobbyActions()
        {
            _actions[RENVARELActions.CHEST_UNLOCK] = UnlockChest;
            _actions[RENVARELActions.CHEST_OPEN] = OpenChest;
            _actions[RENVARELActions.OPEN_CARD_PACK] = OpenPack;
            _actions[RENVARELActions.MERGE_FRAGMENTS] = MergeFragments;
            _actions[RENVARELActions.ADD_CARD_TO_DECK] = AddCardToDeck;
            _actions[RENVARELActions.REMOVE_CARD_FROM_DECK] = RemoveCardFromDeck;
            _actions[IAPSVerificationActions.VERIFY_ANDROID_RECEIPT] = VerifyReceipt;
            _actions[IAPSVerificationActions.VERIFY_IOS_RECEIPT] = VerifyReceipt;
        }

        private Chest ChestIn(Account account, int slot)
        {
            var chest = account.Chests.Find(c => c.Slot == slot);
            if (chest == null)
                throw new Failure(INVALID_PARAMETERS);
            return chest;
        }

        /// <summary>
        /// chun: the locked chest starts unlocking, unless another one is; the reply is the time
        /// until it is unlocked.
        /// </summary>
        private Pack UnlockChest(Request request)
        {
            var chest = ChestIn(request.Account, request.Int(RENVARELRequestParameters.CHEST_SLOT));
            if (chest.UnlockAt != null || request.Account.Chests.Exists(c => c.UnlockAt != null && c.UnlockAt > Now))
                throw new Failure(INVALID_PARAMETERS);
            int ms = RENVARELEngineCOP.instance.getChestInfo(chest.Type).unlockHours * 3600 * 1000;
            chest.UnlockAt = Now + ms;
            var reply = new Pack();
            reply.putInt(ms);
            return reply;
        }

        /// <summary>
        /// chop: opens the chest, at the catalogue's price for the time it still has to unlock
        /// (nothing once unlocked): coins between the chest's least and most, and its fragments
        /// spread over one to three creators.
        /// </summary>
        private Pack OpenChest(Request request)
        {
            var account = request.Account;
            var chest = ChestIn(account, request.Int(RENVARELRequestParameters.CHEST_SLOT));
            var info = RENVARELEngineCOP.instance.getChestInfo(chest.Type);
            long msLeft = chest.UnlockAt == null ? (long)info.unlockHours * 3600 * 1000 : Math.Max(0, chest.UnlockAt.Value - Now);
            int price = msLeft == 0 ? 0 : RENVARELEngineCOP.instance.getUnlockPriceByHours(msLeft / 3600000f);
            if (price > account.Coins)
                throw new Failure(LACK_OF_RESOURCES);

            int coins = _random.Next(info.minCoins, info.maxCoins + 1);
            account.Coins += coins - price;
            account.Chests.Remove(chest);

            // The fragments go round-robin to one to three creators picked at random.
            var youtubers = new List<int>(RENVARELEngineCOP.instance.youtuberInfos.Keys);
            var picked = new List<int>();
            int parts = Math.Min(info.numFragments, _random.Next(1, 4));
            while (picked.Count < parts)
            {
                int youtuber = youtubers[_random.Next(youtubers.Count)];
                youtubers.Remove(youtuber);
                picked.Add(youtuber);
            }
            var fragments = new SortedDictionary<int, int>();
            for (int i = 0; i < info.numFragments; i++)
                fragments[picked[i % parts]] = (fragments.ContainsKey(picked[i % parts]) ? fragments[picked[i % parts]] : 0) + 1;

            var reply = new Pack();
            reply.putInt(price).putInt(coins).putShort(fragments.Count);
            foreach (var fragment in fragments)
            {
                account.Fragments[fragment.Key] = (account.Fragments.ContainsKey(fragment.Key) ? account.Fragments[fragment.Key] : 0) + fragment.Value;
                reply.putInt(fragment.Key).putInt(fragment.Value);
            }
            return reply;
        }

        private OwnedCard NewCard(Account account, int type)
        {
            var card = new OwnedCard { Type = type, Serial = NewSerial() };
            account.Cards.Add(card);
            return card;
        }

        /// <summary>
        /// opc: a pack gives three random cards of the catalogue.
        /// </summary>
        private Pack OpenPack(Request request)
        {
            var account = request.Account;
            if (account.Packs <= 0)
                throw new Failure(LACK_OF_RESOURCES);
            account.Packs--;
            var types = new List<int>(RENVARELEngineCOP.instance.cardInfos.Keys);
            var reply = new Pack();
            reply.putInt(CARDS_PER_PACK);
            for (int i = 0; i < CARDS_PER_PACK; i++)
            {
                var card = NewCard(account, types[_random.Next(types.Count)]);
                reply.putInt(card.Type).putLong(card.Serial);
            }
            return reply;
        }

        /// <summary>
        /// mrfrg: a creator's fragments (as many as one merge takes) become one of its cards.
        /// </summary>
        private Pack MergeFragments(Request request)
        {
            var account = request.Account;
            int youtuber = request.Int(RENVARELRequestParameters.YOUTUBER_ID);
            int needed = RENVARELEngineCOP.instance.getMergeFragmentsAmount();
            int held;
            if (!account.Fragments.TryGetValue(youtuber, out held) || held < needed)
                throw new Failure(LACK_OF_RESOURCES);
            account.Fragments[youtuber] = held - needed;
            var types = new List<int>();
            foreach (var info in RENVARELEngineCOP.instance.cardInfos.Values)
                if (info.YoutuberId == youtuber)
                    types.Add(info.type);
            var card = NewCard(account, types[_random.Next(types.Count)]);
            var reply = new Pack();
            reply.putInt(card.Type).putLong(card.Serial);
            return reply;
        }

        /// <summary>
        /// The card a deck request names: an owned card by serial ("csn", hex) or a starter card by
        /// type ("ty").
        /// </summary>
        private static OwnedCard NamedCard(Request request)
        {
            string serial = request[RENVARELRequestParameters.CARD_SN];
            if (serial != "")
                return new OwnedCard { Serial = long.Parse(serial, NumberStyles.HexNumber, CultureInfo.InvariantCulture) };
            return new OwnedCard { Type = request.Int("ty"), Serial = 0 };
        }

        private static int IndexInDeck(Account account, OwnedCard card)
        {
            return account.Deck.FindIndex(c => card.Serial != 0 ? c.Serial == card.Serial : c.Serial == 0 && c.Type == card.Type);
        }

        /// <summary>
        /// actd: the card goes into the deck, which holds at most CardDeck.MAX_CARDS.
        /// </summary>
        private Pack AddCardToDeck(Request request)
        {
            var account = request.Account;
            var card = NamedCard(request);
            if (card.Serial != 0)
            {
                var owned = account.Cards.Find(c => c.Serial == card.Serial);
                if (owned == null)
                    throw new Failure(INVALID_PARAMETERS);
                card.Type = owned.Type;
            }
            if (account.Deck.Count >= CardDeck.MAX_CARDS || IndexInDeck(account, card) >= 0)
                throw new Failure(INVALID_PARAMETERS);
            account.Deck.Add(card);
            return null;
        }

        private Pack RemoveCardFromDeck(Request request)
        {
            int index = IndexInDeck(request.Account, NamedCard(request));
            if (index < 0)
                throw new Failure(INVALID_PARAMETERS);
            request.Account.Deck.RemoveAt(index);
            return null;
        }

        /// <summary>
        /// var / vir: grants the product only when the store was paid for the receipt's purchase;
        /// the stand-in store never pays unless a test makes it.
        /// </summary>
        private Pack VerifyReceipt(Request request)
        {
            string productId = request[IAPSVerificationRequestparameters.IAP_ID];
            var product = RENVARELEngineCOP.instance.GetPremiumStuffInfo(productId);
            if (product == null || !UnityEngine.Purchasing.StandInStore.IsPaid(request[IAPSVerificationRequestparameters.IAP_PURCHASE_RECEIPT]))
                throw new Failure(PURCHASE_NOT_PAID);
            if (product is CardsPacksInfo)
                request.Account.Packs += product.Amount;
            else
                request.Account.Coins += product.Amount;
            var reply = new Pack();
            reply.putUTF(productId);
            return reply;
        }
    }
}
