/*
 * Keeps server URLs by key and uses them in place of an action's default URL. All actions share
 * one static KeyUrlContainer, which is created and loaded on first use. processRespond writes URLs
 * sent by the server into it, and getSpecialUrl reads the entry for getUrlKey().
 */
using com.galmetia.app;
using com.galmetia.app.common;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;

namespace com.galmetia.net.updatableUrl
{
    public class UpdatableUrlAction : MAction
    {
        private static KeyUrlContainer _savedUrls;

        public UpdatableUrlAction(KeyUrlContainer savedUrls = null)
        {
        }

        public static KeyUrlContainer getSavedUrls()
        {

            // The container is created and loaded only once, and every later call returns that
            // same container.
            if(_savedUrls == null)
            {
                _savedUrls = new KeyUrlContainer("default");
                _savedUrls.load();
                App.instance().garbage.push(_savedUrls);
            }
            return _savedUrls;
        }
        
        protected override void processRespond(int status, Pack pack, Request request)
        {
            bool dontSave = false;
            
            // The payload is read in this order: a byte with the real status, a byte with the URL
            // count, that many pairs of a key byte and a UTF string, then a short realm id.
            if (status == ResponseCode.UPDATE_USED_URL)
            {
                status = pack.getByte();		//fake status
                dontSave = status == ResponseCode.PLAYER_REDIRECTED;
                // The flag is set before the URLs are stored, so the container already carries it
                // when save() runs.
                getSavedUrls().dontSave = dontSave;
            
                int urlCount = pack.getByte();
                for(int i = 0; i < urlCount; i++)
                {
                    int key = pack.getByte();
                    string newURL = pack.getUTF();
                    updateUsedUrl(key, newURL);
                }
            
                _actualRealmId = pack.getShort();
            }

            // This happens only when the inner status is PLAYER_REDIRECTED. Otherwise base
            // handling runs, with the inner status in place of UPDATE_USED_URL.
            if (dontSave)
            {
                redirectUser();
                return;
            }

            base.processRespond(status, pack, request);
        }

        protected virtual void redirectUser()
        {
        }

        private void updateUsedUrl(int key, string newServerUrl)
        {
            // Each key is saved as soon as it is set, so a response with three URLs saves three
            // times.
            getSavedUrls().put(key, newServerUrl);
            getSavedUrls().save();
        }

        public virtual int getUrlKey()
        {
            return (0);
        }

        protected override string getSpecialUrl()
        {
            // An empty saved URL falls back to the base URL.
            string result = getSavedUrls().getUrl(getUrlKey());
            if(result.Length > 0)
            {
                return result;
            }
            return base.getSpecialUrl();
        }


        /// <summary>
        /// This field is static, so one realm id is shared by every action. It stays -1 until a
        /// response sets it.
        /// </summary>
        protected static int _actualRealmId = -1;
        public static int actualRealmId
        {
            set
            {
                _actualRealmId = value;
            }
        }
    }
}
