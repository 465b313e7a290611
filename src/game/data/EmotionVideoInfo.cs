/*
 * Extends Info with a name string, a one-byte condition and a video string. They are read after
 * the base class reads the type, and the read order must match the stream.
 */
using com.galmetia.utils.serialization;
using UnityEngine;

namespace game.data
{
    public class EmotionVideoInfo : Info
    {
        private string _youtuberName;
        private sbyte _condition;
        private string _video;

        public override void deserialize(Pack pack)
        {
            base.deserialize(pack);
            
            _youtuberName = pack.getUTF();
            _condition = pack.getByte();
            _video = pack.getUTF();
        }
        
        public string GetVideoTitle() { return _video; }
    }
}
