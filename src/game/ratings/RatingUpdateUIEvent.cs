/*
 * Timed queued event that shows the rating result for 2000 ms. On start it fetches the navigator's
 * end-battle dialog, stamps it with the current timer and applies the rating change. Each tick is
 * forwarded to that dialog until the event ends.
 */
using game.battle;
using game.battle.events.queuedEvents;
using game.UI.dialogs;
using com.quarevex;

namespace game.ratings {
    public class RatingUpdateUIEvent : TimedQueuedEvent {

        private const int RATING_RESULT_SHOWING_TIME_MS = 2000;

        private EndBattleDialogController _controller;
        private RatingManager _ratingManager;

        public RatingUpdateUIEvent(RatingManager ratingManager) : base(RATING_RESULT_SHOWING_TIME_MS) {
            _ratingManager = ratingManager;
        }

        public override void onEnd() {
            base.onEnd();
        }

        public override void onStart() {
            base.onStart();
            _controller = _navigator.EndBattleDialog;
            _controller.CurrentTime = VGSystem.getTimer();
            _ratingManager.updateRating(_controller);
        }
        
        public override void tick() {
            base.tick();
            // _controller is assigned only in onStart, so tick relies on onStart having run first.
            _controller.tick();
        }
    }
}
