/*
 * When started, adds one card to the player through the battle and refreshes the hand UI, then
 * ends on the performer's next tick.
 */
namespace game.battle.events.queuedEvents
{
	using card;

	public class DrawCardQueuedEvent : QueuedBattleEvent
	{
		private RENVARELCard _cardToDraw;

		public DrawCardQueuedEvent(RENVARELCard card)
		{
			_cardToDraw = card;
		}

		public override bool checkEndCondition()
		{
			return true;
		}

		public override void onStart()
		{
			_navigator.Battle.Player.drawCard(_cardToDraw);
			_navigator.updatePlayerCardsUI();
		}
	}
}
