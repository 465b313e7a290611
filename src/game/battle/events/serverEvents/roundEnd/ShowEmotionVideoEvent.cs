/*
 * Reads optional emotion videos for the player and the opponent, and queues them to be played.
 */
namespace game.battle.events.serverEvents.roundEnd
{
	using com.galmetia.utils.serialization;
	using game.battle.events.queuedEvents.events;
	using UnityEngine;

	public class ShowEmotionVideoEvent : BattleEvent
	{
	    private data.EmotionVideo _playerVideo;
	    private data.EmotionVideo _opponentVideo;

		public ShowEmotionVideoEvent()
	    {
	        _type = BattleEvents.SHOW_EMOTION_VIDEO;
	    }
		
		public override void deserialize(Pack pack)
		{
		    _playerVideo = deserializeVideo(pack);
		    _opponentVideo = deserializeVideo(pack);
		}

	    /// <summary>
	    /// Each video is a boolean presence flag, followed by the video data only when the flag is
	    /// true; the player's video comes before the opponent's.
	    /// </summary>
	    private data.EmotionVideo deserializeVideo(Pack pack)
	    {
            bool videoExist = pack.getBoolean();

            if (videoExist)
            {
                data.EmotionVideo video = new data.EmotionVideo();
                video.deserialize(pack);
                return video;
            }

            return null;
	    }
		
		public override void perform()
		{
		    // Queues nothing when both videos are absent, since the queued event would then never
		    // finish.
		    if (_playerVideo != null || _opponentVideo != null)
		    {
                _battleNavigator.addQueuedEvent(new ShowEmotionEventVideoQueuedEvent(_playerVideo, _opponentVideo));
            }
		}
	}
}
