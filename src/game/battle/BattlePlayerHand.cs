/*
 * Keeps the player's hand as an ordered list of cards. Cards can be removed by identity or from
 * the front, looked up by index or at random, and checked against MAX_CARDS_ON_HAND.
 */
namespace game.battle
{
	using System.Collections.Generic;
	using game.card;
	using UnityEngine;
	
	public class BattlePlayerHand
	{
		public const int MAX_CARDS_ON_HAND = 6;
		
		private List<RENVARELCard> _cards = new List<RENVARELCard>();
		
		public BattlePlayerHand()
		{
		}
		
		public void addCard(RENVARELCard card)
		{
			_cards.Add(card);
		}
		
		public void addCards(List<RENVARELCard> cards)
		{
			_cards.AddRange(cards);
		}
		
		public bool playCard(RENVARELCard playedCard)
		{
			return _cards.Remove(playedCard);
		}
		
		/// <summary>
		/// Removes the front card, the same as calling discardCard() with no argument.
		/// </summary>
		public bool playCard()
		{
			return discardCard();
		}

		public int cardsCount
		{
			get { return _cards.Count; }
		}

		public bool discardCard(RENVARELCard cardToDiscard)
		{
			bool isRemoved = _cards.Remove(cardToDiscard);

			if (!isRemoved)
			{
				Debug.Log("card not found to remove!");
			}
			
			return isRemoved;
		}

		public bool discardCard()
		{
			if (_cards.Count == 0)
			{
				Debug.Log("Can't play card, player has no cards!");
				return false;
			}

			_cards.RemoveAt(0);

			return true;
		}
		
		/// <summary>
		/// Needs a non-empty hand. The int overload of Random.Range excludes its upper bound, so
		/// the index falls in 0..Count-1.
		/// </summary>
		public RENVARELCard getRandomCard()
		{
			int index = Random.Range(0, _cards.Count);
			
			return _cards[index];
		}
		
		public RENVARELCard getCardAt(int index)
		{
			return _cards[index];
		}
		
		/// <summary>
		/// Returns the hand's own list, so callers that change cards in it change the hand.
		/// </summary>
		public List<RENVARELCard> getCards()
		{
			return _cards;
		}
		
		public bool isEmpty()
		{
			return _cards.Count == 0;
		}
		
		/// <summary>
		/// True only at exactly MAX_CARDS_ON_HAND cards; addCard and addCards add cards without
		/// checking this limit.
		/// </summary>
		public bool isFull()
		{
			return _cards.Count == MAX_CARDS_ON_HAND;
		}
	}
}
