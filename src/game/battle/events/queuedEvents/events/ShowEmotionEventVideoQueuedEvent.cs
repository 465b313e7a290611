/*
 * Plays one youtuber emotion video and holds the queue until that video calls finishEvent. When
 * both videos exist, or only the player's, the player's video plays. The opponent's video plays
 * only when the player's is null.
 */
namespace game.battle.events.queuedEvents.events
{
    using UnityEngine;

    public class ShowEmotionEventVideoQueuedEvent : QueuedCallBackEvent
    {
        private data.EmotionVideo _playerVideo;
        private data.EmotionVideo _opponentVideo;

        public ShowEmotionEventVideoQueuedEvent(data.EmotionVideo playerVideo, data.EmotionVideo opponentVideo)
        {
            _playerVideo = playerVideo;
            _opponentVideo = opponentVideo;
        }

        public override void onStart()
        {
            base.onStart();
            showEmotionVideos();
        }

        /// <summary>
        /// At least one video must be non-null. Otherwise no branch runs, finishEvent is never
        /// called, and the queue does not move on; ShowEmotionVideoEvent enqueues this only in that
        /// case.
        /// </summary>
        private void showEmotionVideos()
        {
            if (isBothVideosAvailable())
            {
                _battleDeck.showPlayerYoutuberEmotionVideo(_playerVideo, finishEvent);
            }
            else if (_playerVideo != null)
            {
                _battleDeck.showPlayerYoutuberEmotionVideo(_playerVideo, finishEvent);
            }
            else if (_opponentVideo != null)
            {
                _battleDeck.showOpponentYoutuberEmotionVideo(_opponentVideo, finishEvent);
            }
        }

        private bool isBothVideosAvailable()
        {
            return _playerVideo != null && _opponentVideo != null;
        }
    }
}
