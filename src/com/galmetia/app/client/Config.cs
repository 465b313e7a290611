/*
 * Build and runtime configuration. Static flags pick development and browser modes, instance
 * fields hold server addresses, fonts and app identity, and per-store settings sit in a map keyed
 * by store id. The constructor creates the resource and socket-server sub-configs and fills in
 * placeholder defaults. init must run once the screen size is known: ResourcesConfig sets the
 * screen set, the atlas size limit is derived from that set, and then the main-pack decision is
 * made. Subclasses override the virtual hooks to supply the screen-pack and splash choices.
 */
using System;
using com.galmetia.app.client.splash;
using com.galmetia.app.common;
using com.galmetia.app.stores;
using com.galmetia.locales;
using com.galmetia.utils.maps;
using com.quarevex;

namespace com.galmetia.app.client
{
    public class Config : VGObject
    {
        /// <summary>
        /// isDevelopment chooses the local HTTP server, and ResourcesConfig also uses it to pick
        /// the default resource suffix and texture format.
        /// </summary>
        public static Boolean isDevelopment = false;
        public static Boolean isBrowserBuild = false;

        public String dlcFilesServer = "";
        public String resourceServer;
        public Boolean isDLCEnabled;
        public String appID = "";
        public String appShortName = "";
        public Boolean haveToRenderFonts = true;
        public String defaultFont;
        public Boolean showTouches;
        public Boolean HUDvisibility;
        public Boolean isMultiTouchEnabled;
        public Int32 fontsProtocolVersion;
        public Int32 maxAtlasSizeInBytes;
        public VGVector<String> parameters;
        public VGVector<ILocaleUpdater> localesUpdaters;

        public Boolean runBots;

        private ResourcesConfig _resourcesConfig;

        protected String _masterHTTPServer = "";
        protected String _localHTTPServer = "";

        public Boolean forceHTTPS = false;

        public String androidPublicKey = "";
        public Boolean isLandscape = true;
        public String buildNumber = "AS_BUILD";
        public String appVersion = "NOT_ASSIGNED";
        public Int32 appVersionInt;

        private IntObjectMap _storeConfigs;

        public Boolean haveToDownloadMainPack = true;

         protected SizeFactory _sizeFactory;

        private SocketServerConfig _socketServerConfig;

        public Int32 updateNumber;

        public Config()
        {
            // The config passes itself in so ResourcesConfig can build paths from getDataFolder.
            _resourcesConfig = new ResourcesConfig(this);
            _socketServerConfig = new SocketServerConfig();

            resourceServer = "NO_URL_DEFINED";
            defaultFont = "NO_DEFAULT_FONT_DEFINED";
            showTouches = false;
            HUDvisibility = true;
            isMultiTouchEnabled = true;
            fontsProtocolVersion = 9;
            parameters = new VGVector<String>();
            localesUpdaters = new VGVector<ILocaleUpdater>();
            androidPublicKey = "NO_ANDROID_PUBLIC_KEY_ASSIGNED";
            _storeConfigs = new IntObjectMap();
            _storeConfigs.clearObjectsOnDelete = true;
            _sizeFactory = new SizeFactory();
        }

        public void De()
        {
            foreach (ILocaleUpdater updater in localesUpdaters)
            {}
        }

        public virtual void init()
        {
            // Order matters: ResourcesConfig.init assigns App.screen.screenSet, which
            // initMaxAtlasSizeInBytes reads next.
            _resourcesConfig.init();
            initMaxAtlasSizeInBytes();

            // The base hook returns true, so the main pack is downloaded unless a subclass
            // overrides it.
            haveToDownloadMainPack = isScreenSetInMainPack();
        }

        public String getCurrentHTTPServer()
        {
            return isDevelopment ? _localHTTPServer : _masterHTTPServer;            
        }

        protected virtual Boolean isScreenSetInMainPack()
        {
            return true;
        }

        private void initMaxAtlasSizeInBytes()
        {
            if (App.screen.screenSet == EScreenSet.EXTRA_LARGE)
            {
                // 40 MiB for extra-large screens; every other set gets 9 MiB (1024 * 1024 * 9 =
                // 9,437,184 bytes).
                maxAtlasSizeInBytes = 1024 * 1024 * 40;
            }
            else
            {
                maxAtlasSizeInBytes = 1024 * 1024 * 9;
            }
        }

		public virtual void initializeSplashes(VGVector<Splash> splashes) {

		}

	    public static Boolean isFlash() 
        {
		    // Treated as Flash for browser builds and whenever the platform id is NONE.
		    return isBrowserBuild || VGSystem.getPlatformID() == PlatformID.NONE;
	    }

	    public String getDataFolder() 
        {
		    // Only a browser build that is actually running in a browser loads from resourceServer
		    // plus "assets/"; every other case uses the relative "Assets/" folder.
		    if (isBrowserBuild && VGSystem.isInBrowser()) 
            {
		        return resourceServer + "assets/";
		    }
	        return "Assets/";
	    }

        public String getUpdateAppPageURL()
        {
            // The current store id picks the entry registered through supportStore; with no entry,
            // an empty string is returned instead of a URL.
            Int32 storeId = StoreID.getCurrentStoreID();
            var storeConfig = (StoreConfig)_storeConfigs.getByKey(storeId);
            if (storeConfig == null)
            {
                return string.Empty;
            }
            return storeConfig.updateAppURL;
        }

        public String getRateAppPageURL()
        {
            Int32 storeId = StoreID.getCurrentStoreID();

            var storeConfig = (StoreConfig)_storeConfigs.getByKey(storeId);
            if (storeConfig == null)
            {
                return string.Empty;
            }
            return storeConfig.rateAppURL;
        }

        public void supportStore(Int32 storeId, StoreConfig storeConfig)
        {
            // The entry is placed in the map before validate is called on it.
            _storeConfigs.addValue(storeId, storeConfig);
            storeConfig.validate();
        }

        public ResourcesConfig resources
        {
            get { return _resourcesConfig; }
            set { _resourcesConfig = value; }
        }

        public SizeFactory sizeFactory
        {
            get { return _sizeFactory; }
        }


        public SocketServerConfig socketServer
        {
            get { return _socketServerConfig; }
        }

        public String localHTTPServer
        {
            get { return _localHTTPServer; }
        }
    }
}
