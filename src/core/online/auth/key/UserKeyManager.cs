using com.tallaro.data;

namespace core.online.auth.key
{
    /// <summary>
    /// Keeps the user key of each sign-on profile ("" for the device's own) in VGStorage, so every
    /// instance sees the same keys.
    /// </summary>
    public class UserKeyManager
    {
        private const string STORAGE_KEY = "user_key_";

        private static UserKeyManager _instance;

        public static UserKeyManager getInstance()
        {
            if (_instance == null)
                _instance = new UserKeyManager();
            return _instance;
        }

        /// <summary>
        /// "" when no key is stored for the profile.
        /// </summary>
        public string getUserKey(string profileId)
        {
            string name = STORAGE_KEY + profileId;
            return VGStorage.hasKey(name) ? VGStorage.loadString(name) : string.Empty;
        }

        public void save(string key, string profileId)
        {
            VGStorage.saveString(STORAGE_KEY + profileId, key);
            VGStorage.flush();
        }
    }
}
