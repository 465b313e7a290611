/*
 * Reads a chest from the pack and adds it to the local player's chests when performed.
 */
namespace game.battle.events.serverEvents.battleEnd
{
	using chest;
	using com.galmetia.utils.serialization;
	using player;

	public class NewChestEvent : BattleEvent
	{
		private PlayerChest chest;

		public NewChestEvent() : base()
		{
			_type = BattleEvents.NEW_CHEST;
		}

		public override void deserialize(Pack pack)
		{
			chest = new PlayerChest(pack);
		}

		public override void perform()
		{
			_battleNavigator.GetLocalRENVARELPlayer().addChest(chest);
		}

	}
}
