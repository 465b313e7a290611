/*
 * Holds the client-side player profile: owned cards, decks, chests, card fragments, coins, pack
 * and PvP battle counts, and rating data. The constructor seeds the card list with starter cards.
 * deserialize then reads the rest from a Pack in a fixed order after the TutorialPlayer fields,
 * and it indexes each card read by serial number before the decks are read, which receive those
 * dictionaries. Coin changes made through the Coins setter raise coinsUpdatedCallBack, and chest
 * and fragment work is passed to a ChestSet and a FragmentSet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using game.chest;
using game.data;
using game.deck;

using com.galmetia.utils.serialization;




using game.utils;
using game.ratings;

using I2.Loc;
using core.common.player;
using game.card;


namespace game.player{
    public class RENVARELPlayer : TutorialPlayer {
        protected List<RENVARELCard> _cards;
        protected List<CardDeck> _decks;
        /// <summary>
        /// Cards read from the pack, keyed by SerialNumber. Dictionary.Add throws if two cards
        /// arrive with the same serial number.
        /// </summary>
        protected Dictionary<long, RENVARELCard> _marketCards;
        /// <summary>
        /// Starter cards are all created with serial 0, so they are keyed by info id instead.
        /// </summary>
        protected Dictionary<int, RENVARELCard> _starterCards;

        protected int _amountOfCardPacks;
        protected int _pvpBattleAmount;

        protected readonly RatingData _ratingData;

        private int coins;
        private string dynamicLink = string.Empty;

        private readonly ChestSet chests = new ChestSet();
        private readonly FragmentSet fragments = new FragmentSet();

        public RENVARELPlayer() : base() {
            this._cards = new List<RENVARELCard>();
            this._marketCards = new Dictionary<long, RENVARELCard>();
            this._starterCards = new Dictionary<int, RENVARELCard>();
            this._decks = new List<CardDeck>();

            this._ratingData = new RatingData();
            
            // Runs before any deserialize, so _cards holds the starter cards followed by the cards
            // read later. A repeated info id in starterCardInfos throws from Dictionary.Add.
            this.addStarterCards();
        }// c-tor

        public event Action<int> coinsUpdatedCallBack;

        //
        // Cards
        //
        private void addStarterCards() {
            foreach (int infoId in RENVARELEngineCOP.instance.starterCardInfos) {
                var card = new RENVARELCard(infoId, 0L);
                _cards.Add(card);
                _starterCards.Add(infoId, card);
            }
        }

        //
        // Serialization/Deserialization
        //
        public override void deserialize(Pack pack) {
            // The read order must match the stream: base fields, chests, fragments, coins, pack
            // count, battle count, link, rating, cards, decks and stats. Decks come after cards
            // because they receive the dictionaries that readCard fills.
            base.deserialize(pack);

            chests.deserialize(pack);
            fragments.deserialize(pack);

            // Writes the field directly, so loading doesn't raise coinsUpdatedCallBack.
            this.coins = pack.getInt();

            this._amountOfCardPacks = pack.getInt();
            this._pvpBattleAmount = pack.getInt();

            dynamicLink = pack.getUTF();

            _ratingData.deserialize(pack);

            this.deserializeCards(pack);
            this.deserializeDecks(pack);

            // statistics
            RENVARELEngineCOP.instance.readStats(pack);

            // Reported after every field, stats included, has been read. The card count includes
            // the starter cards.
            trackPlayerProfileLogin();
        }

        private void trackPlayerProfileLogin() {
            // Revenue is stored as a float in currency units and converted to whole cents: 4.99
            // becomes 499, rounded to the nearest cent.
            long totalRevenueInCents = (long) System.Math.Round(_userStats.totalRevenue * 100f);
            RENVARELAnalyticsTracker.Instance.PlayerProfileLoginTracker(id, _pvpBattleAmount, totalRevenueInCents,
                _cards.Count);
        }

        //
        // card deserialization
        //
        private void deserializeCards(Pack pack) {
            // Card and deck counts are read as 16-bit values.
            int n = pack.getShort();
            for (int i = 0; i < n; i++) this.readCard(pack);
        }

        private void deserializeDecks(Pack pack) {
            int n = pack.getShort();
            for (int i = 0; i < n; i++) {
                CardDeck deck = new CardDeck();
                deck.deserialize(pack, _marketCards, _starterCards);
                this._decks.Add(deck);
            }
        }

        public void addChest(PlayerChest chest) {
            chests.add(chest);
        }

        public bool hasUnlockingChest() {
            return chests.getUnlocking() != null;
        }

        /// <summary>
        /// Removes the chest first, then reads the fragment changes from the same pack and returns
        /// the set that deserializeDiff produces.
        /// </summary>
        public HashSet<CardFragment> openChest(PlayerChest chest, Pack pack) {
            chests.remove(chest);
            return fragments.deserializeDiff(pack);
        }

        public void decreaseFragmentsOnMerge(int youtuberId) {
            // The amount taken comes from the engine's merge setting, not from the caller.
            fragments.decrease(youtuberId, RENVARELEngineCOP.instance.getMergeFragmentsAmount());
        }

        public IEnumerable<CardFragment> GetFragments() {
            return fragments;
        }

        public int GetFragmentsCount() {
            return fragments.Count;
        }
        //
        // Getters/Setters
        //
        public PlayerChest getChest(sbyte slot) { return chests.getBySlot(slot); }

        /// <summary>
        /// Each card read is appended to _cards and indexed in _marketCards.
        /// </summary>
        public RENVARELCard readCard(Pack pack) {
            RENVARELCard card = new RENVARELCard();
            card.deserialize(pack);

            this._cards.Add(card);

            this._marketCards.Add(card.SerialNumber, card);

            return card;
        }

        public List<RENVARELCard> cards {
            get {return this._cards;}
        }

        public List<CardDeck> decks {
            get {return this._decks;}
        }

        public Dictionary<long, RENVARELCard> marketCards {
            get {return this._marketCards;}
        }

        public Dictionary<int, RENVARELCard> starterCards {
            get {return this._starterCards;}
        }

        /// <summary>
        /// Linear search through the decks; returns null when no deck has the id.
        /// </summary>
        public CardDeck getDeckById(int id) {
            foreach (CardDeck deck in this.decks) {
                if (deck.Id == id) {
                    return deck;
                }
            }

            return null;
        }

        public int AmountOfCardPacks {
            get {return this._amountOfCardPacks;}
            set {this._amountOfCardPacks = value;}
        }

        //
        // Deck
        //
        public CardDeck defaultDeck {
            get {
                // Throws when no decks have been read, and currentDeck does the same.
                return _decks[0];
            }
        }

        public CardDeck currentDeck {
            get { return defaultDeck; }
        }

        // coins
        public int Coins {
            get {return this.coins;}
            // addCoins and subCoins go through this setter, so each change raises the event with
            // the new total. The value is not clamped.
            set {
                coins = value;
                coinsUpdatedCallBack?.Invoke(coins);
            }
        }
        
        public RatingData RatingData {
            get {return _ratingData;}
        }

        public void addCoins(int value) {
            this.Coins = this.Coins + value;
        }

        public void subCoins(int value) {
            this.Coins = this.Coins - value;
        }

        public int PvpBattleAmount {
            get { return this._pvpBattleAmount; }
            set { this._pvpBattleAmount = value; }
        }

        public string DynamicLink {
            get { return dynamicLink; }
            set { dynamicLink = value; }
        }
    }
}
