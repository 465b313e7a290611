/*
 * Per-youtuber channel figures read from a Pack in the order id, subscribers (long), videos
 * (long), growth (double). It is marked Serializable and is the value type of the dictionary that
 * YoutubeChannelStatsManager saves.
 */
using System;
using com.galmetia.utils.serialization;

namespace game.data
{
    [Serializable]
    public class YoutubeChannelStats
    {
        private int _youtuberId;
        private long _subscribers;
        private long _videos;
        private double _growth;
        
        public void deserialize( Pack pack )
        {
            _youtuberId = pack.getInt();
            _subscribers = pack.getLong();
            _videos = pack.getLong();
            _growth = pack.getDouble();
        }

        public override string ToString()
        {
            // Produces, for example, "7: ( subscribers:1000, videos:50, growth:0.5 )".
            return string.Format("{0}: ( subscribers:{1}, videos:{2}, growth:{3} )", _youtuberId, _subscribers, _videos, _growth);
        }

        public long Subscribers { get { return _subscribers; } }
        public long Videos { get { return _videos; } }
        public double Growth { get { return _growth; } }
        public int YoutuberId {get {return _youtuberId; }}
    }
}
