/*
 * Holds the app's platform services: one primary user-services object, a billing object chosen by
 * platform id, and a list of login listeners. init must run before these are read; it builds the
 * services and billing and then initialises the shared user-services actions. Billing stays null
 * on any platform id other than 1 or 2.
 */
using System.Collections.Generic;
using core.common.app.platform.userServices;
using core.common.app.platform.userServices.actions;
using core.common.app.platform.userServices.sso;
using core.sdks.userServices;

namespace core.common.app.platform
{
    public class MPlatform : object
    {
        //----------------------------------
        //  protected
        //----------------------------------
        protected core.common.app.platform.userServices.UserServices _primaryServices;

        //----------------------------------
        //  Private
        //----------------------------------
        private List<ILoginListener> _ssoLoginListeners = new List<ILoginListener>();
        /// <summary>
        /// Null until generateServices runs, and still null afterwards when the platform id matches
        /// neither case.
        /// </summary>
        protected Billing _billing;
        //----------------------------------
        //  Constructor
        //----------------------------------

        public MPlatform()
        {
        }
        public void init()
        {
            generateServices();
            UserServicesActionFactory.init();
        }

        protected void generateServices()
        {
            addServices(new RalledorUserServices());
            // Platform id 2 selects Google billing and 1 selects Apple billing, as the case
            // comments note.
            switch (com.quarevex.VGSystem.getPlatformID())
            {
                case 2://ANDROID
                    _billing = new GoogleBilling();
                    break;

                case 1://APPLE
                    _billing = new AppleBilling();
                    break;

                default:
                    break;
            }
        }


        //----------------------------------
        //  public
        //----------------------------------


        private void addServices(UserServices services)
        {
            // Only the first services object added becomes primary; any later one is ignored.
            if (_primaryServices == null)
            {
                _primaryServices = services;
            }
        }

        public void addLoginListener(ILoginListener listener)
        {
            // IndexOf keeps the list free of duplicates, so adding the same listener twice stores
            // it once.
            int index = _ssoLoginListeners.IndexOf(listener);
            if (index == -1)
            {
                _ssoLoginListeners.Add(listener);
            }
        }
        public void removeLoginListener(ILoginListener listener)
        {
            int index = _ssoLoginListeners.IndexOf(listener);
            if (index != -1)
            {
            }
        }

   


        //----------------------------------
        //  getters, setters
        //----------------------------------

        public UserServices primaryUserServices
        {
            get
            {
                return _primaryServices;
            }
        }
        
        /// <summary>
        /// The live list is returned rather than a copy, so a caller that changes it changes the
        /// platform's listeners.
        /// </summary>
        public List<ILoginListener> ssoLoginListeners {
            get {
                return _ssoLoginListeners;
            }
        }
        public  Billing Billing
        {
            get
            {
                return _billing;
            }
        }



    }
}
