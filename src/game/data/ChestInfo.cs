/*
 * Chest definition read from a Pack as five ints, in the order of the fields. Its helpers format
 * the chest's name key, unlock timer, coin range and fragment count for display.
 */
using com.galmetia.utils.serialization;
using game.player;
using System;

namespace game.data
{
	public class ChestInfo
	{
		private enum ChestType
		{
			LEGENDARY = 0,
			SIMPLE = 1,
			GOLDEN = 2
		}

		public int type;
		public int unlockHours;
		public int numFragments;
		public int minCoins;
		public int maxCoins;

		public void deserialize(Pack pack)
		{
			type = pack.getInt();
			unlockHours = pack.getInt();
			numFragments = pack.getInt();
			minCoins = pack.getInt();
			maxCoins = pack.getInt();
		}

		public string getName()
		{
			// Types other than 0, 1 or 2 throw InvalidOperationException.
			switch(type) {
				case (int)ChestType.LEGENDARY:
					return "LEGENDARY_CHEST";

				case (int)ChestType.SIMPLE:
					return "COMMON_CHEST";

				case (int)ChestType.GOLDEN:
					return "GOLDEN_CHEST";
				default:
                    throw new InvalidOperationException("Wrong chest type: " + type);
			}
		}

		public string getTimerText()
		{
			// Only whole hours are shown: unlockHours 8 gives "8:00:00".
			return string.Format("{0}:00:00", unlockHours);
		}

		public string getCoinsText()
		{
			// Equal bounds show one number, such as "50"; otherwise both are shown, such as
			// "20-50".
			if(minCoins == maxCoins) {
				return minCoins.ToString();
			} else {
				return string.Format("{0}-{1}", minCoins, maxCoins);
			}
		}

		public string getFragmentsText()
		{
			return numFragments.ToString();
		}
	}
}
