/*
 * Gives one card in the player's hand the determinant bonus chosen by the server. It acts at once
 * rather than through the queue.
 */
namespace game.battle.events.serverEvents
{
	using card;
	using com.galmetia.utils.serialization;
	using UnityEngine;

	/// <summary>
	/// Sets the bonus on the hand card the server chose. The match relies on RENVARELCard.Equals.
	/// </summary>
	internal class RandomCardGetsBonusDeterminantEvent : BattleEvent
	{
		private RENVARELCard _serverCard;

		public RandomCardGetsBonusDeterminantEvent() : base()
		{
			_type = BattleEvents.CARD_GET_BONUS_DETERMINANT;
		}

		public RENVARELCard ServerCard
		{
			get { return _serverCard; }
			set { _serverCard = value; }
		}

		public override void deserialize(Pack pack)
		{
			_serverCard = new RENVARELCard();
			_serverCard.deserialize(pack);
			// The bonus is a single byte that follows the card data.
			_serverCard.determinantBonus = pack.getByte();
		}

		public override void perform()
		{
			var hand = _battleNavigator.Battle.Player.hand;
			bool isFound = false;

			foreach (var handCard in hand.getCards())
			{
				if (handCard.Equals(_serverCard))
				{
					// Writes to the hand's own card object, so the bonus counts in
					// DeterminantManager's card value (base plus bonus).
					handCard.determinantBonus = _serverCard.determinantBonus;
					isFound = true;
					break;
				}
			}

			// Only the first matching card gets the bonus. With no match, the hand is unchanged
			// and an error is logged.
			if (!isFound)
			{
				Debug.LogError($"Random card isn't finded:{_serverCard.Type}");
			}
		}

	}
}
