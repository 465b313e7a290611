/*
 * Tracks how many card fragments are held for one youtuber. It is read from a Pack as the youtuber
 * id followed by the amount. Info and channel stats are looked up from the engine data on each
 * access rather than stored.
 */
using com.galmetia.loader;
using com.galmetia.utils.serialization;
using game.data;

namespace game.chest
{
	public class CardFragment
	{
		private int youtuberId;
		private int amount;

		public YoutuberInfo Info {
			get {
                return RENVARELEngineCOP.instance.getYoutuberInfo(youtuberId);
			}
		}

		public YoutubeChannelStats YoutubeChannelStats {
			get {
				return RENVARELEngineCOP.instance.getYoutubeChannelStats(youtuberId);
			}
		}

		public int YoutuberId {
			get {
				return youtuberId;
			}
		}

		public int Amount {
			get {
				return amount;
			}
		}

		public void deserialize(Pack pack)
		{
			youtuberId = pack.getInt();
			amount = pack.getInt();
		}

		public override string ToString()
		{
			return "Fragment (youtuberId:" + youtuberId + " amount:" + amount + ")";
		}

		/// <summary>
		/// The amount is changed with no clamping, so a subtrahend larger than the amount leaves it
		/// negative.
		/// </summary>
		public void decrease(int subtrahend)
		{
			amount -= subtrahend;
		}

		public void add(int value)
		{
			amount += value;
		}
	}
}
