/*
 * Tracks three battle counters (videos, growth and subscribers) and moves them by the determinant
 * values of played cards. A card's value is its base determinantValue plus its determinantBonus,
 * and it goes to the counter named by its determinant type. Counters wrap once they pass STAT_MAX
 * and stop at zero.
 */
namespace game.battle
{
	using game.card;

	public class DeterminantManager
	{
		private const int STAT_MAX = 5;
		
		private int _currentVideos;
		private int _currentGrowthPoints;
		private int _currentSubscribers;
		
		public DeterminantManager()
		{
		}

		/// <summary>
		/// Two cards of the same type are summed and applied in one step, so wrapping and clamping
		/// act on the total. From 0, values -2 and +3 give 1 when summed, but 3 when applied one
		/// after the other, because -2 clamps to 0 first. One null card applies only the other
		/// card, and two nulls change nothing.
		/// </summary>
		public void changeProgress(RENVARELCard card1, RENVARELCard card2)
		{
			if (card1 != null && card2 != null)
			{
				var data1 = card1.Info;
				var data2 = card2.Info;

				if (data1.determinantType == data2.determinantType)
				{
					var fullValue = getDeterminantFullValue(card1) + getDeterminantFullValue(card2);
					changeStat(data1.determinantType, fullValue);
					return;
				}
				else
				{
					changeProgress(card1);
					changeProgress(card2);
					return;
				}
			}
			else if (card1 != null || card2 != null)
			{
				var card = card1 == null ? card2 : card1;
				changeProgress(card);
			}
		}


		private int getDeterminantFullValue(RENVARELCard card)
		{
			return card.determinantBonus + card.Info.determinantValue;
		}

		public void changeProgress(RENVARELCard card)
		{
			changeStat(card.Info.determinantType, getDeterminantFullValue(card));
		}
		
		/// <summary>
		/// Totals above STAT_MAX wrap by modulo, so 4 + 3 = 7 becomes 2, while exactly 5 stays 5.
		/// Negative totals clamp to 0. An unknown type changes no counter.
		/// </summary>
		private void changeStat(int type, int value)
		{
			switch (type)
			{
				case DeterminantType.VIDEOS:
					_currentVideos += value;
					if (_currentVideos > STAT_MAX)
					{
						_currentVideos = _currentVideos % STAT_MAX;
					}
					else if (_currentVideos < 0)
					{
						_currentVideos = 0;
					}
					break;
				case DeterminantType.GROWTH:
					_currentGrowthPoints += value;
					if (_currentGrowthPoints > STAT_MAX)
					{
						_currentGrowthPoints = _currentGrowthPoints % STAT_MAX;
					}
					else if (_currentGrowthPoints < 0)
					{
						_currentGrowthPoints = 0;
					}
					break;
				case DeterminantType.SUBSCRIBERS:
					_currentSubscribers += value;
					if (_currentSubscribers > STAT_MAX)
					{
						_currentSubscribers = _currentSubscribers % STAT_MAX;
					}
					else if (_currentSubscribers < 0)
					{
						_currentSubscribers = 0;
					}
					break;
			}
		}

		public int currentVideos
		{
			get { return _currentVideos; }
		}

		public int currentGrowthPoints
		{
			get { return _currentGrowthPoints; }
		}

		public int currentSubscribers
		{
			get { return _currentSubscribers; }
		}
	}
}
