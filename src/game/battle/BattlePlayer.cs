/*
 * Represents one side of a battle: hp, a deck tracked only as a count, a hand, a mulligan hand and
 * the card played this round. Each side starts with 10 hp and 20 deck cards. Drawing moves one
 * card from the count into the hand unless the hand is full or the deck is empty, and hp at or
 * below zero means the side is dead.
 */
using System.Runtime.CompilerServices;
using core.common.player;
using game.card;

namespace game.battle
{
    public class BattlePlayer
    {
        /// <summary>
        /// isBot compares the player's id against this value.
        /// </summary>
        public const int BOT_ID = -1;
        public const int HAND_CARDS_ON_START = 4;
	    private const int HP_MAX = 10;              //MAX health points
	    public const int MAX_CARDS_IN_DECK = 20;

        private Player _player;
        protected int _hp;
        protected int _cardsInDeckCount;
        private RENVARELCard _playedCard;
        private MulliganHand _mulliganHand = new MulliganHand();
        private BattlePlayerHand _hand = new BattlePlayerHand();

        public BattlePlayer()
        {
            _hp = HP_MAX;
            _cardsInDeckCount = MAX_CARDS_IN_DECK;
        }

        /// <summary>
        /// A null card is accepted, which the opponent side uses. A full hand or an empty deck
        /// leaves both the hand and the count unchanged.
        /// </summary>
        public void drawCard(RENVARELCard card)
        {
            if (_hand.isFull())
            {
                return;
            }
            
            if (_cardsInDeckCount > 0)
            {
                _hand.addCard(card);
                _cardsInDeckCount--;
            }
        }

        public void playCard(RENVARELCard card)
        {
            // A null card skips the hand. A card the hand lacks logs an error but is still
            // recorded as played.
            if (card != null && !_hand.playCard(card))
            {
                UnityEngine.Debug.LogError("BattlePlayer doesnt have card:"+card.SerialNumber);
            }
            this._playedCard = card;
        }

        public void drawCard()
        {
            drawCard(null);
        }

        public void playCard()    //для карты противника
        {
            // The opponent's cards are not known, so an unnamed card is taken from the hand.
            _hand.playCard();
        }

        //----------
        //methods

        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }

        public BattlePlayerHand hand
        {
            get { return _hand; }
            set { _hand = value; }
        }

        public int cardsInDeckCount
        {
            get { return _cardsInDeckCount; }
            
        }

        public RENVARELCard playedCard
        {
            get { return _playedCard; }
            set { _playedCard = value; }
        }
        
        public bool isDead()
        {
            return _hp <= 0;
        }

        public MulliganHand mulliganHand
        {
            get { return _mulliganHand; }
            set { _mulliganHand = value; }
        }

        public int cardsLeft()
        {
            // Example: 0 cards in the deck and 2 in the hand give 2. Battle ends the battle when
            // this reaches 0 for either side.
            return _cardsInDeckCount + hand.cardsCount;
        }

        public bool isBot()
        {
            return _player.id == BOT_ID;
        }
    }
}
