/*
 * Reads nothing and does nothing. Its case in the factory makes this id yield an object instead of
 * null.
 */
namespace game.battle.events.serverEvents.battleEnd
{
	using com.galmetia.utils.serialization;

	public class SingleBattleEndEvent : BattleEvent
	{
		public SingleBattleEndEvent() : base()
		{
			_type = BattleEvents.SINGLE_BATTLE_END;
		}

		public override void deserialize(Pack pack)
		{
			// skip it
		}

		public override void perform()
		{
			// skip it
		}
	}
}
