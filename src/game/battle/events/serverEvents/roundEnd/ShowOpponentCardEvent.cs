/*
 * Reads the opponent's played card with its bonus byte and queues the reveal sequence.
 */
namespace game.battle.events.serverEvents.roundEnd
{
	using card;
	using queuedEvents;
	using com.galmetia.utils.serialization;

	public class ShowOpponentCardEvent : BattleEvent
	{
		private RENVARELCard _card;

		public ShowOpponentCardEvent()
		{
			_type = BattleEvents.SHOW_OPPONENT_CARD;
		}

		public RENVARELCard Card
		{
			get { return _card; }
			set { _card = value; }
		}

		public override void deserialize(Pack pack)
		{
			_card = new RENVARELCard();
			_card.deserialize(pack);
			_card.determinantBonus = pack.getByte();
		}

		public override void perform()
		{			
			// The queue runs these in order: the card is shown for 500 ms, both cards disappear,
			// the youtuber sprites appear, and then the battle stats play.
			_battleNavigator.addQueuedEvent(new ShowOpponentCardQueuedEvent(_card));
			
			_battleNavigator.addQueuedEvent(new ShowCardDisappearQueuedEvent(_card));
			_battleNavigator.addQueuedEvent(new ShowYoutuberSpriteQueuedEvent());
			_battleNavigator.addQueuedEvent(new ShowCardBattleStatsQueuedEvent());
		}
	}
}
