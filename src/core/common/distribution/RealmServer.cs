/*
 * Realm name, URL and id, filled from a Pack by deserialize in the fixed order name, URL, id. The
 * id is read as a short and stored as an int. Until then the name and URL are empty and the id is
 * -1.
 */
using com.galmetia.utils.serialization;

namespace core.common.distribution
{
    public class RealmServer
    {
        private string _name = string.Empty;
        private string _url = string.Empty;
        private int _realmId = -1;

        public RealmServer() { }

        public void deserialize(Pack pack)
        {
            _name = pack.getUTF();
            _url = pack.getUTF();
            _realmId = pack.getShort();
        }

        public string name { get { return _name; } set { _name = value; } }

        public string url { get { return _url; } set { _url = value; } }

        public int realmId { get { return _realmId; } set { _realmId = value; } }
    }
}
