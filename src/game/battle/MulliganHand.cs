/*
 * Holds the cards offered for a mulligan in insertion order. getCards returns the live list, so a
 * caller that changes it changes this hand.
 */
using game.card;
using System.Collections.Generic;

namespace game.battle
{
	public class MulliganHand
	{
		private List<RENVARELCard> _cards = new List<RENVARELCard>();

		public void addCard(RENVARELCard card)
		{
			_cards.Add(card);
		}

		public void AddCards(List<RENVARELCard> cards)
		{
			_cards.AddRange(cards);
		}

		public bool removeCard(RENVARELCard cardToRemove)
		{
			// Removes only the first equal entry and returns false when the card is absent.
			return _cards.Remove(cardToRemove);
		}

		public void clear()
		{
			_cards.Clear();
		}

		public int getCardsCount()
		{
			return _cards.Count;
		}

		public RENVARELCard getCardAt(int index)
		{
			// Throws ArgumentOutOfRangeException for an index outside 0 to count minus one.
			return _cards[index];
		}

		public List<RENVARELCard> getCards()
		{
			return _cards;
		}
	}
}
