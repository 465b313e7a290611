/*
 * Holds an int type and an int count read from a Pack. As soon as the type is read, it is turned
 * into an EmotionVideoInfo from the shared RENVARELEngineCOP instance, and GetTitle returns that
 * info's video string.
 */
using com.galmetia.utils.serialization;


namespace game.data
{
    public class EmotionVideo
    {
        private int _type;
        private int _count;
        
        private EmotionVideoInfo _videoInfo;
        
        public void deserialize( Pack pack )
        {
            _type = pack.getInt();
            // The lookup runs between the two reads, so GetTitle gives a useful result only after
            // deserialize has run.
            updateEmotionVideoInfo(_type);
            _count = pack.getInt();
        }

        private void updateEmotionVideoInfo(int type)
        {
            _videoInfo = RENVARELEngineCOP.instance.getEmotionVideoInfo(type);
        }

        public string GetTitle()
        {
            return _videoInfo.GetVideoTitle();
        }
        
        public int Type { get { return _type; } }
        public int Count { get { return _count; } }
    }
}
