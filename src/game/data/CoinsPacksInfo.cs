/*
 * Premium item that adds its Amount to the player's coins when rewarded.
 */
using com.galmetia.utils.serialization;
using game.player;

namespace game.data
{
	public class CoinsPacksInfo : PremiumStuffInfo
	{

		public override void reward(RENVARELPlayer player)
		{
			player.Coins += Amount;
		}
	}
}
