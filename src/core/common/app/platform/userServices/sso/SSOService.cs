/*
 * Base SSO service that holds the login state, a profile (name and id), an access token and a user
 * key. It reports progress through the events authSuccess, authFailed and key_loaded. The base
 * login succeeds at once, and subclasses override login and call onLoginSuccess or onLoginFailed.
 * loadUserKey reads the key from UserKeyManager, either under the profile id (logging in first
 * when needed) or under an empty id, and each path here ends by dispatching key_loaded. Binding
 * checks compare getSSOUserID, which is empty in this base class, with the profile id.
 */
using System.Collections.Generic;
using com.galmetia.app.common;
using com.tallaro.data;
using com.quarevex.events;
using core.common.app.platform;
using core.common.app.platform.userServices.friends;
using core.online.auth.key;
using game;

namespace core.common.app.platform.userServices.sso
{
    public class SSOService : UserService
    {
        protected bool _isLoggedIn = false;
        protected UserKeyManager _userKeyManager;
        private bool _allowSaveKey = true;
        protected bool _hiddenLogin = true;
        protected string _accessToken = string.Empty;
        protected string _userKey = string.Empty;
        protected PlatformUser _profile;
        /// <summary>
        /// When true, keys are stored per profile id, so loading one needs the profile and may
        /// trigger a login first.
        /// </summary>
        protected bool _storeUserKeyByProfileId = false;

		/// <summary>
		/// Storage key for the sign-in state, whose values are the three constants below.
		/// isAutoLoginAllowed accepts SIGNED_IN_BEFORE (0) and FIRST_SIGN_IN (-1) and rejects
		/// FAILED_TO_SIGN_IN_BEFORE (1).
		/// </summary>
		private const string USER_SIGNED_OUT = "user_signed_out";
		private const int SIGNED_IN_BEFORE = 0;
		private const int FAILED_TO_SIGN_IN_BEFORE = 1;
		private const int FIRST_SIGN_IN = -1;
		
		
        public string userKey { get { return _userKey; } }

        public SSOService(UserServices userServices) : base(userServices)
        {
            _userKeyManager = new UserKeyManager();
        }

        public void initProfile(string userName, string userId)
        {
            _profile = new PlatformUser();
            _profile.name = userName;
            _profile.id = userId;
        }

        public void loadUserKey()
        {
            // A key already held in memory is not reloaded; listeners still receive key_loaded.
            if (_userKey != string.Empty)
            {
                dispatchEvent(new VGEvent("key_loaded"));
                return;
            }

            if (_storeUserKeyByProfileId)
            {
                if (_isLoggedIn)
                {
                    assignUserKey();
                }
                else
                {
                    // These are one-shot listeners, and both handlers remove the pair before
                    // acting.
                    addEventListener("authSuccess", onUserKeyLoadingProfileSuccess);
                    addEventListener("authFailed", onUserKeyLoadingProfileFail);
                    login();
                }
            }
            else
            {
                assignUserKey();
            }
        }

        protected void onUserKeyLoadingProfileSuccess(VGEvent e)
        {
            removeEventListener("authSuccess", onUserKeyLoadingProfileSuccess);
            removeEventListener("authFailed", onUserKeyLoadingProfileFail);

            assignUserKey();
        }

        protected void onUserKeyLoadingProfileFail(VGEvent e)
        {
            removeEventListener("authSuccess", onUserKeyLoadingProfileSuccess);
            removeEventListener("authFailed", onUserKeyLoadingProfileFail);
            // On a failed login no key is read, so _userKey stays as it was, but waiting callers
            // are still released through key_loaded.
            dispatchEvent(new VGEvent("key_loaded"));
        }

        private void assignUserKey()
        {
            // When saving is disabled, no key is loaded, but key_loaded is still dispatched.
            if (!_allowSaveKey)
            {
                dispatchEvent(new VGEvent("key_loaded"));
                return;
            }

            // Both branches match saveUserKey, so a key is read from the same slot it was written
            // to.
            if (_storeUserKeyByProfileId)
                _userKey = _userKeyManager.getUserKey(getUserID());
            else
                _userKey = _userKeyManager.getUserKey(string.Empty);

            dispatchEvent(new VGEvent("key_loaded"));
        }

        public void saveUserKey(string key)
        {
            if (_storeUserKeyByProfileId)
                _userKeyManager.save(key, getUserID());
            else
                _userKeyManager.save(key, string.Empty);
        }

        public virtual bool bindingAvailable() {return true;}

        /// <summary>
        /// Returns an empty id when there is no profile, which makes per-profile storage use the
        /// shared empty-id slot.
        /// </summary>
        public string getUserID()
        {
            if (_profile != null)
                return _profile.id;
            else
                return string.Empty;
        }

        public string getUsername()
        {
            if (_profile != null)
                return _profile.name;
            else
                return string.Empty;
        }
        
        public bool isLoggedIn() { return _isLoggedIn; }

        public void setLoggedIn(bool value) { _isLoggedIn = value; }
		
        public virtual void login()
        {
            // The base login succeeds synchronously, so the auth events fire before login returns.
            onLoginSuccess();
        }

        public void onLoginFailed()
        {
            _isLoggedIn = false;
            dispatchEvent(new VGEvent("authFailed"));
        }

        public void onLoginSuccess()
        {
            _isLoggedIn = true;

            // Listeners of authSuccess run before the platform's login listeners are told.
            dispatchEvent(new VGEvent("authSuccess"));
            
            // The running app must be an ExtendedApp with a platform, or this line fails.
            ExtendedApp app = App.instance() as ExtendedApp;

            List<ILoginListener> list = app.platform.ssoLoginListeners;


            foreach (ILoginListener listener in list)
            {
                listener.onServiceLogin(this);
            }
        }

        public virtual bool isLogInDenied() { return true; }

        public virtual bool isAutoLoginAllowed()
        {
			int signedout = VGStorage.loadInt(USER_SIGNED_OUT);
			return (signedout == SIGNED_IN_BEFORE || signedout == FIRST_SIGN_IN);
        }

        /// <summary>
        /// Only the flag is cleared; no event is sent, and the profile and key are kept.
        /// </summary>
        public void logout()
        {
            _isLoggedIn = false;
        }

        public virtual string getSSOUserID(PlatformBindedUser user)
        {
            return string.Empty;
        }
		
        public virtual bool isUserBindedToSSOService(PlatformBindedUser user)
        {
            // An empty SSO id means the user is not bound. Since the base getSSOUserID returns
            // empty, the base class reports every user as unbound.
            return getSSOUserID(user) != string.Empty ;
        }

        public virtual void bindUserToSSOAccount(PlatformBindedUser user, string id) { }

        /// <summary>
        /// In the base class this is true only when getUserID is empty. For example, with no
        /// profile both sides are the empty string, so the result is true.
        /// </summary>
        public bool userHasSameID(PlatformBindedUser user)
        {
            return getSSOUserID(user) == getUserID();
        }

        public virtual bool getSignOutAvailable()
        {
            return false;
        }

        public virtual bool isAutoLoginPossible()
        {
            return false;
        }

        public PlatformUser profile { get { return _profile; } }

        public string accessToken { get { return _accessToken; } }

        /// <summary>
        /// Write-only; setting false makes assignUserKey skip reading any key.
        /// </summary>
        public bool allowSaveKey { set { _allowSaveKey = value; } }
    }
}
