/*
 * Unity component that owns the shared client services (screen, config, input, resources,
 * navigation, event and click processors, tick controller) and exposes them through static
 * accessors over one stored instance. launch stores that instance and then runs init,
 * initResources and start in that order; the static accessors read _instance, so they need launch
 * to have run. init builds the screen, config, options, keyboard, input mapper and navigator
 * through overridable generate methods, whose base versions return null or a plain default. Each
 * tick drives resource loading until resources report loaded, and after that it ticks the
 * keyboard, input and main navigator instead.
 */
using System;
using com.quarevex.display;
using UnityEngine;
using com.quarevex.rendering;
using com.quarevex;
using com.quarevex.input;
using com.galmetia.app.client.resources.segments;
using com.galmetia.app.client.splash;
using com.galmetia.app.client;
using com.galmetia.app.client.ui;
using com.galmetia.app.client.ui.clicks;
using com.galmetia.navigation;
using com.galmetia.app.events;
using com.galmetia.loader;
using com.galmetia.app.client.screen;
using com.quarevex.events;
using com.galmetia.ui.input;
using com.quarevex.net;
using Screen = com.galmetia.app.client.screen.Screen;

namespace com.galmetia.app.common
{
	// there can only be one instance of App. NOT SINGLETON - singleton invents global closure
	public class App : MonoBehaviour, ITickable
	{
		public double frameRate = 60d;

		protected MainNavigator _mainNavigator;
		protected bool _exit;
		protected VGStage _stage;
		private bool _paused = false;

		private Screen _screen;
		private Options _options;
        private SoundOptions _soundOptions;
		private Config _config;

		private ResourceManager _resourceManager;
		private VGKeyboard _keyboard;
		private VGInput _input;
		protected InputMapper _inputMapper;
		private IDragger _dragger;

		protected VGRenderer _renderer;
        private VGVector<IGarbage> _garbage;
        private EventProcessor _eventProcessor;
		private ClickProcessor _clickProcessor;

		private IInputActionHandler _inputActionHandler;
        protected int _webScreenWidth = -1;
        protected int _devScreenWidth = -1;

        protected int _webScreenHeight = -1;
        protected int _devScreenHeight = -1;

		/// <summary>
		/// Creates the services that do not depend on screen size or on subclass choices;
		/// everything else waits for init.
		/// </summary>
		public App() : base()
		{
			_screen = new Screen();
			_garbage = new VGVector<IGarbage>();
			_eventProcessor = new EventProcessor();
			_clickProcessor = new ClickProcessor();
			_input = new VGInput();
            _tickController = new TickController();
            _soundOptions = new SoundOptions ();
        }

		public static void launch(PlatformDependentApp app) 
		{
			// single instance yes, but static launch is visually nicer, specially in C# (VGApp.js is already the starting point of all, so no need for singletons really)
				_instance = app;
				// _instance is assigned first because TickController.init, reached from init,
				// reads App.instance and App.getRenderer. start calls _mainNavigator.go, so it
				// needs init to have created the navigator.
				_instance.init();
            _instance.initResources();
				_instance.start();
		}

		private static App _instance = null;

		/// <summary>
		/// Nothing runs until _resourceManager exists. While resources load, only the resource
		/// manager ticks; once they are loaded, the keyboard (if any), input and navigator tick
		/// instead, so navigation never ticks before loading finishes.
		/// </summary>
		public virtual void tick(){

			if (_resourceManager != null) {
				if (_resourceManager.resourcesLoaded) {
					if (_keyboard != null) {
						_keyboard.tick ();
					}

					_input.tick ();              

					_mainNavigator.tick ();				

				} else {
					_resourceManager.tick ();
				}
			}
		}

		public void reInitResources()
		{
		}

		protected virtual void initResources()
		{
			_resourceManager = new ResourceManager();
		}

		public virtual void init()
		{
			// The screen is sized first so later steps that read App.screen see real sizes;
			// subclasses supply them by overriding initialScreenWidth and initialScreenHeight,
			// which are 200x200 in the base.
			_screen.init(initialScreenWidth(), initialScreenHeight());

			_config = generateConfig();
			if (_config != null) {
				_config.init ();
			}

			_options = generateOptions();
            _soundOptions.loadSoundOptions();
            // Registers this App as a tickable through App.instance(), which depends on launch
            // having stored _instance already.
            _tickController.init();

			_keyboard = generateKeyboard();
			if (_keyboard != null)
			{
				_keyboard.init();
			}
			_input.init();

			_inputMapper = generateInputMapper();
			if(_inputMapper != null)
			{
				_inputMapper.init();
			}
			_mainNavigator = new MainNavigator(this);
			_inputActionHandler = generateInputActionHandler();
		}

		protected virtual void start()
		{
			_mainNavigator.go();
			// Dividing the millisecond timer by MILLISECONDS_IN_SECOND turns it into seconds for
			// the analytics event; one event is logged after go and one after loadAppData.
			RENVARELAnalyticsTracker.Instance.LoadGameTracker(new LoadData5MainNavigatorGoAnalyticsEvent(), VGSystem.getTimer() / VGSystem.MILLISECONDS_IN_SECOND);
			loadAppData();
			RENVARELAnalyticsTracker.Instance.LoadGameTracker(new LoadData6LoadAppDataAnalyticsEvent(), VGSystem.getTimer() / VGSystem.MILLISECONDS_IN_SECOND);
		}

        public void loadAppData()
        {
            // An override of initAppDataLoader may leave _appDataLoader null, in which case
            // completion runs at once with a null event.
            initAppDataLoader();

            if(_appDataLoader == null)
            {
                onAppDataLoaded(null);
            }
            else
            {
                // The listener is attached before load so that a completion raised during load is
                // still received.
                _appDataLoader.addEventListener(VGEvent.COMPLETE, onAppDataLoaded);
                _appDataLoader.load();
            }
        }

        private bool _triggerPreloaderInNextTick;

        protected virtual VGRenderer generateRenderer()
		{
			return null;
		}

		protected bool _isServer;
		protected LoaderChain _appDataLoader;
        protected TickController _tickController;

        protected virtual Config generateConfig()
		{
			return new Config();
		}

		protected virtual VGKeyboard generateKeyboard()
		{
			return null;
		}

		protected virtual InputMapper generateInputMapper()
		{
			return null;
		}

		protected IDragger generateDragger()
		{
			return null;
		}

		protected virtual Options generateOptions()
		{
			return null;
		}

        protected virtual SoundOptions generateSoundOptions()
        {
			return null;
        }

		protected virtual IInputActionHandler generateInputActionHandler()
		{
			return null;
		}

		protected virtual int initialScreenHeight()
		{
			return 200;
		}

		protected virtual int initialScreenWidth()
		{
			return 200;
		}

		protected virtual void initStage()
		{
			_stage = new VGStage();
		}

		public virtual AppNavigator generateAppNavigator(MainNavigator mainNavigator)
		{
			return null;
		}

		protected virtual void initAppDataLoader()
		{
			_appDataLoader = new LoaderChain();
		}

		private bool _showErrors = true;

		public virtual void showError(int errorDialogID, int errorCode, bool critical)
		{

		}

		public void showError(int errorDialogID)
		{
			// Both overloads fill in defaults (NO_ERROR and critical = true) and delegate to the
			// virtual three-argument version, which does nothing in the base.
			showError(errorDialogID, ErrorCode.NO_ERROR, true);
		}

		public void showError(int errorDialogID, int errorCode)
		{
			showError(errorDialogID, errorCode, true);
		}

		public virtual void closeErrorDialog()
		{

		}

		protected virtual void onAppDataLoaded(VGEvent e)
		{
			// Detaches and drops the loader once it completes; the null check also covers the
			// no-loader path, where the event is null.
			if (_appDataLoader != null)
			{
				_appDataLoader.removeEventListener(VGEvent.COMPLETE, onAppDataLoaded);
				_appDataLoader = null;
			}
		}

		public virtual void onWindowSizeChanged()
		{
			// Re-splits the screen using the same overridable size queries as init.
			_screen.init(initialScreenWidth(), initialScreenHeight());
		}

		public void showPreloader()
		{

		}

		public void hidePreloader()
		{

		}

		public virtual void toggleFullScreen()
		{
		}

		public virtual bool isFullScreenMode()
		{
			return false;
		}

		public static App instance()
		{
			return _instance;
		}

		public static void close()
		{

		}

		public void exit()
		{
			_exit = true;
		}

		/// <summary>
		/// These static accessors dereference _instance, so calling them before launch throws a
		/// NullReferenceException; instance() itself just returns null.
		/// </summary>
		public static VGRenderer getRenderer()
		{
			return _instance._renderer;
		}

		public static IDragger getIDragger()
		{
			return _instance._dragger;
		}

		public virtual int getRendererContextId()
		{
			return 0;
		}

		public bool isServer()
		{
			return _isServer;
		}

		public void setIsServer(bool isServer)
		{
			_isServer = isServer;
		}

		public virtual void debugLog(string classname, string message)
		{
		}

		public AppNavigator appNavigator
		{
			get
			{
					// Delegates to the navigator, so it is valid only after init.
					return _mainNavigator.appNavigator;
			}
		}

		public MainNavigator mainNavigator{
			get{ return _mainNavigator;}
		}

		public static Config config
		{
			get{ return _instance._config;}
		}

		public static VGStage stage
		{
			get{ return _instance._stage;}
		}

		public static Screen screen
		{
			get{ return _instance._screen;}
		}

		public static VGKeyboard keyboard
		{
			get{ return _instance._keyboard;}
		}

		public static ResourceManager resourceManager
		{
			get{ return _instance._resourceManager;}
		}

		public static Options options
		{
			get{ return _instance._options;}
		}

		public static EventProcessor eventProcessor
		{
			get{ return _instance._eventProcessor;}
		}

		public static ClickProcessor clickProcessor
		{
			get{ return _instance._clickProcessor;}
		}

		public static VGInput input
		{
			get{ return _instance._input;}
		}

		public static InputMapper inputMapper
		{
			get{ return _instance._inputMapper;}
		}

		public static IInputActionHandler inputActionHandler
		{
			get{ return _instance._inputActionHandler;}
		}

		public static int screenWidth
		{
			get {return _instance._screen.width;}
		}

		public static int screenHeight
		{
			get {return _instance._screen.height;}
        }
        public bool isExit
		{
			get{return _exit;}
		}

		public VGVector<IGarbage> garbage
		{
			get{ return _garbage;}
		}

		public virtual String urlLocation
		{
			get{ return string.Empty;}
		}

		public LoaderChain appDataLoader
		{
			get{ return _appDataLoader;}
		}

        public static TickController tickController
        {
            get{ return _instance._tickController;}
        }

		public bool showErrors
		{
			get{ return _showErrors; }
			set{ _showErrors = value;}
		}

        public static SoundOptions soundOptions() {
            return _instance._soundOptions;
        }
	}
}
