 /*
  * Extends the platform-dependent app with an MPlatform that the constructor builds and
  * initialises, and with a third-party SDK aggregator supplied later through a property. Assigning
  * the aggregator immediately runs its init and then onAppStart, so setting it is what starts
  * those SDKs.
  */
 using core.common.app.platform;
using com.quarevex;
using sdks;

namespace core.common.app
{
    public class ExtendedApp : PlatformDependentApp
    {
        protected MPlatform _platform;
        private ThirdPartySDKAggregator _sdksAggregator;

        //----------------------------------
        //  Constructor
        //----------------------------------
        public ExtendedApp()
        {
            _platform = new MPlatform();
            _platform.init();
        }

        //----------------------------------
        //  init
        //----------------------------------

        public override void init()
        {
            base.init();
        }

        //----------------------------------
        //  Properties
        //----------------------------------
        public MPlatform platform
        {
            get
            {
                return _platform;
            }
        }


        public ThirdPartySDKAggregator SdksAggregator
        {
            get
            {
                return _sdksAggregator;
            }
            set
            {
                // The value is stored first and then init and onAppStart run on it; every later
                // assignment repeats both calls on the new value.
                _sdksAggregator = value;
                _sdksAggregator.init();
                _sdksAggregator.onAppStart();
            }
        }

       

        public override void closeErrorDialog()
        {
            base.closeErrorDialog();
        }
    }
}
