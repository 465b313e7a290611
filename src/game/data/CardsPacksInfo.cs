/*
 * Premium item that, when rewarded, adds its Amount to the player's card-pack count.
 */
using com.galmetia.utils.serialization;
using game.player;


namespace game.data
{
	public class CardsPacksInfo : PremiumStuffInfo
	{

		public override void reward(RENVARELPlayer player)
		{
			player.AmountOfCardPacks += Amount;
		}

	}
}
