
/*
 * Base for one side of a practice battle. It copies id and username from an optional owning
 * RENVARELPlayer and tracks hit points, the card played this round and a list of battle events.
 * Hand and deck members are virtual and return empty values here, for subclasses to override.
 * playCard records a card and sets the played flag, and onNewRound clears both.
 */
using System.Collections.Generic;

using com.galmetia.utils.serialization;

using game.battle.events;
using game.battle.events.serverEvents;
using UnityEngine;
using Random = System.Random;
using game.card;
using game.deck;
using game.player;

namespace game.practice.battle{
    public abstract class SBaseBattlePlayer {
        private int _id;
        private string _username;

        private int _hp;

        protected RENVARELCard _playedCard;
        private bool _isCardPlayed;

        // event-handler
        protected List<BattleEvent> _battleEvents;

        protected RENVARELPlayer _owner;

        /// <summary>
        /// owner may be null. In that case id stays 0, username stays null and owner returns null.
        /// </summary>
        public SBaseBattlePlayer(RENVARELPlayer owner) {
            this._owner = owner;
            if(owner != null) {
                this._id = owner.id;
                this._username = owner.username;
            }
            // Events pile up until clearEvents. battleEvents returns this same list, not a copy.
            this._battleEvents = new List<BattleEvent>();
        }//c-tor

        public virtual void playCard(RENVARELCard card) {
            this.playedCard = card;
            this.isCardPlayed = true;
        }

        public bool isCardPlayed {
            get {return this._isCardPlayed;}
            set {this._isCardPlayed = value;}
        }

        public RENVARELCard playedCard {
            get {return this._playedCard;}
            set {this._playedCard = value;}
        }


        internal virtual void onNewRound() {
            this.playedCard = null;
            this.isCardPlayed = false;
        }

        public virtual void drawHandCards() {}
        public virtual void drawCard(bool throwEvent = false) { }

        public virtual List<RENVARELCard> hand {
            // Returns a new empty list on each call, so adding to it changes nothing here.
            get { return new List<RENVARELCard>(0);}
        }

        public virtual int cardsOnHandCount {
            get { return 0;}
        }

        protected internal virtual void removeCardFromHand(RENVARELCard playedCard) {
        }

        // Events-Handling
        public void addEvent(BattleEvent bevent) {
            _battleEvents.Add(bevent);
        }

        public void clearEvents() {
            _battleEvents.Clear();
        }

        public List<BattleEvent> battleEvents {
            get { return _battleEvents; }
        }

        /// <summary>
        /// Lowers Hp by one with no floor. isDead counts any value at or below zero, so a player
        /// whose Hp was never set is already dead.
        /// </summary>
        public void decreaseHP() {
            this._hp -= 1;
        }

        public bool isDead {
            get {return this._hp <= 0;}
        }

        public RENVARELPlayer owner {
            get {return this._owner;}
        }

        public int id {
            get {return this._id;}
        }

        public string username {
            get {return this._username;}
            set {this._username = value;}
        }

        public int Hp {
            get {return this._hp;}
            set {this._hp = value;}
        }

        public virtual int cardsLeftInDeck{
            get { return 0; }
        }
    }
}
