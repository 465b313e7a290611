/*
 * Groups a platform's user services. The constructor creates the locale strings and takes the
 * shared skin instance. The SSO service field is protected and never assigned in this class, so
 * ssoService is null unless a subclass sets it. getServiceID returns UNDEFINED here, and
 * subclasses override it to report a real id.
 */
using com.quarevex.display;
using com.galmetia.app.common;
using game;
using core.common.app.platform.userServices.sso;

namespace core.common.app.platform.userServices
{
    public class UserServices
    {
        protected SSOService _ssoService;

        private UserServicesSkin _skin;
        private UserServicesLocales _locales;

        public UserServices()
        {
            _locales = new UserServicesLocales();
            _skin = UserServicesSkin.instance;
        }

        public bool isDisplayedInSettings()
        {
            return true;
        }

        public SSOService ssoService { get { return _ssoService; } }

        public UserServicesLocales locales { get { return _locales; } }

        public VGSprite getHowToLoginInformation()
        {
            return null;
        }

		public VGSprite getPlatformTabIcon()
		{
			// A missing skin yields a new empty sprite instead of null, so callers get a sprite
			// either way.
			if(_skin == null)
				return new VGSprite();

			return _skin.getUserServiceIcon();
		}

        public virtual int getServiceID()
        {
            return UserServicesID.UNDEFINED;
        }
    }
}
