/*
 * Shows the opponent's card through the navigator, then holds the queue for TIME_FOR_SHOW_CARD
 * before the next event starts.
 */
namespace game.battle.events.queuedEvents
{
	using card;

	public class ShowOpponentCardQueuedEvent : TimedQueuedEvent
    {
        private const int TIME_FOR_SHOW_CARD = 500;
        
        private RENVARELCard _card;
      
        public ShowOpponentCardQueuedEvent(RENVARELCard card) : base(TIME_FOR_SHOW_CARD)
        {
            _card = card;
        }

        public override void onStart()
        {
            base.onStart();
            _navigator.showOpponentCard(_card);
        }
    }
}
