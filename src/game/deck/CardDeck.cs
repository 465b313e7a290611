/*
 * A deck of RENVARELCard objects, built from a Pack or through AddCard. deserialize reads an id
 * and a list of entries and resolves each one to a card object. Aggregate properties sum or
 * average channel stats over the cards. Counting helpers feed isCardAllowed, which checks count,
 * determinant, youtuber and skill limits in a fixed order and returns the first failure, and
 * AddCard adds a card only when that result is OK.
 */
using System.Collections.Generic;
using com.galmetia.utils.serialization;
using game.battle;
using game.card;
using game.skill;
using UnityEngine;

namespace game.deck
{
    public class CardDeck
    {
        /// <summary>
        /// Deck size used by isFull and the counter limit, and also the initial capacity of _cards.
        /// </summary>
        public const int MAX_CARDS = 20;
        public const int MAX_CARDS_ON_SCREEN = 11;

        /// <summary>
        /// The per-determinant cap that limitByDeterminant returns for each of the three known
        /// determinants.
        /// </summary>
        public const int MAX_DETERMINANT = 10;
        public const int MAX_VIDEOS_CARD_TYPE = 10;
        public const int MAX_SUBS_CARD_TYPE = 10;
        public const int MAX_GROWTH_CARD_TYPE = 10;

        /// <summary>
        /// With two cards of one youtuber name already in the deck, a third is refused.
        /// </summary>
        public const int MAX_YOUTUBERS = 2;

        /// <summary>
        /// Caps the number of cards that share the same skill, unless that skill is NONE.
        /// </summary>
        public const int MAX_SAME_SKILLS = 3;

        private int _id;

        protected List<RENVARELCard> _cards; 

        public CardDeck()
        {
            _cards = new List<RENVARELCard>( MAX_CARDS );
        }

        /// <summary>
        /// Cards are appended without clearing _cards and without isCardAllowed, so a loaded deck
        /// is not checked against the limits.
        /// </summary>
        public void deserialize(Pack pack, Dictionary<long, RENVARELCard> marketCards, Dictionary<int, RENVARELCard> starterCards )
        {
            _id = pack.getInt();
            int n = pack.getShort();

            // One entry object is reused for every record; this works because its fields are read
            // before the next deserialize overwrites them.
            var deckEntry = new CardDeckEntry();
            for( int i = 0; i < n; ++i )
            {
                deckEntry.deserialize( pack );

                // A market card matched by serial number wins over the starter card of the same
                // type; if neither map has it, a new card is built from the type and serial
                // number.
                if (marketCards.ContainsKey(deckEntry.serialNumber))
                {
                    _cards.Add( marketCards[ deckEntry.serialNumber ] );
                }
                else if ( starterCards.ContainsKey(deckEntry.cardType) )
                {
                    _cards.Add( starterCards[ deckEntry.cardType ] );  
                }
                else
                {
                    _cards.Add( new RENVARELCard( deckEntry.cardType, deckEntry.serialNumber ) );    
                }
            }
        }
        
        public int Id { get { return _id; } }
        public List<RENVARELCard> Cards { get { return _cards; } }

        public long totalSubs
        {
            get
            {
                long result = 0;
                foreach (RENVARELCard card in _cards)
                {
                    // Sums subscribers over every card; an empty deck gives 0.
                    result += card.YoutubeChannelStats.Subscribers;
                }

                return result;
            }
        }

        public double avgGrowth
        {
            get
            {
                double result = 0;
                foreach (RENVARELCard card in _cards)
                {
                    result += card.YoutubeChannelStats.Growth;
                }
                // Returns 0 for an empty deck instead of dividing by zero; growths 0.2 and 0.4
                // give 0.3.
                if (_cards.Count == 0)
                {
                    return 0;
                }
                return result / _cards.Count;
            }
        }

        public long avgVideos
        {
            get
            {
                long result = 0;
                foreach (RENVARELCard card in _cards)
                {
                    result += card.YoutubeChannelStats.Videos;
                }

                if (_cards.Count == 0)
                {
                    return 0;
                }
                // Long division truncates, so decks with 10 and 15 videos give 12, not 12.5.
                return result / _cards.Count;
            }
        }

        public int numberOfDeterminantCards(int determinant)
        {
            int counter = 0;

            foreach (RENVARELCard card in _cards)
            {
                // Compares against Info.determinantType; the three properties below pass the
                // DeterminantType constants.
                if (determinant == card.Info.determinantType)
                {
                    counter++;
                }
            }

            return counter;
        }

        public int numberOfSubsCards{
            get
            {
                return numberOfDeterminantCards(DeterminantType.SUBSCRIBERS);
            }
        }

        public int numberOfVideosCards
        {
            get { return numberOfDeterminantCards(DeterminantType.VIDEOS); }
        }

        public int numberOfGrowthCards
        {
            get { return numberOfDeterminantCards(DeterminantType.GROWTH); }
        }

        public int numberOfYoutuberCards(string name)
        {
            int counter = 0;

            foreach (RENVARELCard card in _cards)
            {
                // Matches on the youtuber name string, so different card types of one youtuber
                // count together.
                if (name == card.YoutuberInfo.YoutuberName)
                {
                    counter++;
                }
            }

            return counter;
        }

        public int numberOfCardsWithSkill(int skillType)
        {
            int counter = 0;

            foreach (RENVARELCard card in _cards)
            {
                if (skillType == card.Info.skill)
                {
                    counter++;
                }
            }

            return counter;
        }

        int limitByDeterminant(int determinant)
        {
            switch (determinant)
            {
                case DeterminantType.VIDEOS: return MAX_DETERMINANT;
                case DeterminantType.GROWTH: return MAX_DETERMINANT;
                case DeterminantType.SUBSCRIBERS: return MAX_DETERMINANT;
                // Any other determinant gets a limit of 0, so isCardAllowedByDeterminantLimit
                // always refuses it, because a count is never below 0.
                default: return 0;
            }
        }

        bool isCardAllowedByYoutuberLimit(RENVARELCard card)
        {
            string name = card.YoutuberInfo.YoutuberName;
            int count = numberOfYoutuberCards(name);

            return count < MAX_YOUTUBERS;
        }

        bool isCardAllowedByDeterminantLimit(RENVARELCard card)
        {
            int determinant = card.Info.determinantType;
            int count = numberOfDeterminantCards(determinant);

            return count < limitByDeterminant(determinant);
        }

        bool isCardAllowedBySkillsLimit(RENVARELCard card)
        {
            int type = card.Info.skill;
            // A card without a skill always passes the skill rule.
            if (type == Skills.NONE)
            {
                return true;
            }

            int count = numberOfCardsWithSkill(type);

            return count < MAX_SAME_SKILLS;
        }

        bool isCardAllowedByCounterLimit()
        {
            return _cards.Count < MAX_CARDS;
        }

        public bool isFull()
        {
            // Matches the counter check: with 20 cards isFull returns true and isCardAllowed
            // reports CARDS_IN_DECK_LIMIT.
            return _cards.Count >= MAX_CARDS;
        }

        public DeckResponseCode isCardAllowed(RENVARELCard card)
        {
            // Only the first failing rule is reported, so a full deck reports the card limit even
            // if the card would also break another limit.
            if (!isCardAllowedByCounterLimit())
            {
                return DeckResponseCode.CARDS_IN_DECK_LIMIT;
            }

            if (!isCardAllowedByDeterminantLimit(card))
            {
                return DeckResponseCode.DETERMINANT_IN_DECK_LIMIT;
            }

            if (!isCardAllowedByYoutuberLimit(card))
            {
                return DeckResponseCode.YOUTUBERS_IN_DECK_LIMIT;
            }

            if (!isCardAllowedBySkillsLimit(card))
            {
                return DeckResponseCode.SKILL_IN_DECK_LIMIT;
            }

            return DeckResponseCode.OK;
        }

        public DeckResponseCode AddCard(RENVARELCard card)
        {
            DeckResponseCode allowed = isCardAllowed(card);
            if (allowed == DeckResponseCode.OK)
            {
                // The deck changes only on OK, and the code is returned either way.
                _cards.Add(card);
            }

            return allowed;
        }

        public bool RemoveCard(RENVARELCard card)
        {
            // Only the first card that Equals matches is removed, and returning right after Remove
            // keeps the foreach from continuing over the modified list.
            foreach (RENVARELCard cardInDeck in _cards)
            {
                if (card.Equals(cardInDeck))
                {
                    _cards.Remove(cardInDeck);
                    return true;
                }
            }

            return false;
        }
    }
}
