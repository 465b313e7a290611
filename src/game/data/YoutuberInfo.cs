/*
 * Youtuber record read from a Pack as an int id followed by four strings: name, country, image and
 * video. Its deserialize does not call the base, so the inherited type is not read from the stream
 * and keeps its default unless set through the property.
 */
using com.galmetia.utils.serialization;


namespace game.data
{
    public class YoutuberInfo : Info
    {
        private int _youtuberId;
        private string _youtuberName;
        private string _country;
        private string _image;
        private string _video;

        override public void deserialize(Pack pack)
        {
            _youtuberId = pack.getInt();
            _youtuberName = pack.getUTF();
            _country = pack.getUTF();
            _image = pack.getUTF();
            _video = pack.getUTF();
        }

        public int YoutuberId {get {return _youtuberId;}}
        public string YoutuberName { get { return _youtuberName; } }
        public string Country { get { return _country; } }
        public string Image { get { return _image; } }
        public string Video { get { return _video; } }
    }
}
