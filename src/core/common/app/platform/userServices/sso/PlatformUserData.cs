/*
 * Reads the server's reply about a found platform user: name, level and key, then an optional
 * dUserId and realm server when bytes remain. A positive dUserId is put in front of the key, so
 * userKey holds the combined form.
 */
using UnityEngine;
using com.galmetia.utils.serialization;
using com.quarevex.util;
using core.common.user;
using core.common.distribution;

namespace core.common.app.platform.userServices.sso
{
	public class PlatformUserData
    {
        private string _username;
        private int _level;
        private string _userKey;
        private int _dUserId;
        private RealmServer _realm;

        //----------------------------------
        //  Constructor
        //----------------------------------
        public PlatformUserData()
        {
            
        }

        //----------------------------------
        //  public methods
        //----------------------------------

        public void deserialize(Pack pack)
        {
            _username = pack.getUTF();
            _level = pack.getByte();
            _userKey = pack.getUTF();

            // The tail is optional; a pack that ends after the key leaves dUserId at 0 and realm
            // null.
            if (pack.bytesAvailable > 0)
            {
                _dUserId = pack.getInt();
                if (_dUserId > 0)
                {
                    string dUserIdStr = StringUtil.intToString(_dUserId);
                    // The key is rebuilt from the id text, "-" and the old key in that order, so
                    // id 42 with key "abc" gives "42-abc"; an id of 0 or less keeps "abc".
                    _userKey = StringUtil.concatList(dUserIdStr, "-", _userKey);
                }

                _realm = new RealmServer();
                _realm.deserialize(pack);
            }
        }


        public RealmServer realm
        {
          get
          {
            return _realm;
          }
        }

        //----------------------------------
        //  gettings
        //----------------------------------

        public string username
        {
            get
            {
                return _username;
            }
        }

        public int level
        {
            get
            {
                return _level;
            }
        }

        public string userKey
        {
            get
            {
                return _userKey;
            }
        }
    }
}
