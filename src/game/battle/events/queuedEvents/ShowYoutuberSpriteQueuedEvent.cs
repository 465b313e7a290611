/*
 * Shows both youtuber sprites; completion is tied to the player's sprite callback only.
 */
namespace game.battle.events.queuedEvents
{
	public class ShowYoutuberSpriteQueuedEvent : QueuedCallBackEvent
    {
        public ShowYoutuberSpriteQueuedEvent()
        {
        }

        public override void onStart()
        {
            base.onStart();
            _battleDeck.showOpponentYoutuberSprite();
            _battleDeck.showPlayerYoutuberSprite(finishEvent);
        }
    }
}
