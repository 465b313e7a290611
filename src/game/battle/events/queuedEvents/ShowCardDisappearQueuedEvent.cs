/*
 * Plays both cards' disappear animations together. The queue resumes when the player's animation
 * calls finishEvent, without waiting for the opponent's.
 */
namespace game.battle.events.queuedEvents
{
	using card;

	public class ShowCardDisappearQueuedEvent : QueuedCallBackEvent
    {
        private RENVARELCard _card;

        public ShowCardDisappearQueuedEvent(RENVARELCard card)
        {
            _card = card;
        }

        public override void onStart()
        {
            base.onStart();
            _battleDeck.playOpponentCardDisappear();
            _battleDeck.playPlayerCardDisappear(finishEvent);
        }
    }
}
