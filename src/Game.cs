/*
 * Root application object: a persistent MonoBehaviour extending ServerLinkedApp that owns UI,
 * sound, asset bundles, reconnection, exit handling and battle-request handling. Awake prepares
 * local services, and Start passes this object to App.launch. The overridden hooks init,
 * initResources, initAppDataLoader and start supply this game's parts, and start ends in login.
 * Each tick does the base work, then forwards to the exit handler, reconnection and battle
 * requests. Load milestones are logged and sent to analytics, with the timer converted from
 * milliseconds to seconds.
 */
using System;
using UnityEngine;
using I2.Loc;

using com.galmetia.app.client;
using com.galmetia.app.common;
using com.quarevex;

using game;
using game.actions;
using game.actions.player;
using game.battle.mode;
using game.data;
using game.error;
using game.login;
using game.scenes;
using game.services.exit;
using game.UI;
using game.UI.system.error;
using game.services.reconnection;

using core.assetbundle;
using core.common.app;
using core.common.app.platform;
using core.online.auth.actions;
using core.online.auth.key;
using core.online.serverLinkedApp;

using game.battle;
using game.player;

using sdks;

/// <summary>
/// Implements ISDKInitListener so the SDK aggregator created in init can notify it.
/// </summary>
public class Game : ServerLinkedApp, ISDKInitListener
{
    [SerializeField]
    protected Canvas _canvas;

    [SerializeField]
    private UIManager _uiManager;

    [SerializeField] 
    private bool _isLocalBundles;
    
    private Reconnection _reconnection;
    private ExitHandler _exitHandler;
    private RENVARELPlayer _player;
    private Room _room;
    private BattleRequestHandler _battleRequestHandler;
    private AuthScreenFlow _authScreenFlow;
    private ErrorNavigator _errorNavigator;
    /// <summary>
    /// Cache for Instance, filled on first access.
    /// </summary>
    private static Game _instance;
    
    public AuthScreenFlow AuthScreenFlow => _authScreenFlow;
    
    public RectTransform UICanvas
    {
        // Looked up on every access rather than cached.
        get { return _canvas.GetComponent<RectTransform>(); }
    }
    
    public Canvas Canvas
    {
        get { return _canvas; }
    }

    public UIManager UIManager => _uiManager;
    
    public static Game Instance
    {
        get
        {
            if (_instance != null)
            {
                return _instance;
            }

            // The as cast gives null when the running app is not a Game. A null result is not
            // kept, so the next access asks again.
            _instance = App.instance() as Game;

            return _instance;
        }
    }
    
    public AssetBundleManager AssetBundleManager { get; private set; }
    public GameSoundFactory SoundFactory { get; private set; }
    public event Action<SoundEventType> onSoundEvent;

    void Awake()
    {
        UIUtil.init(this);
        // Found with GetComponent, so GameSoundFactory must sit on the same GameObject for
        // initResources to use it.
        SoundFactory = GetComponent<GameSoundFactory>();
        InitializeBundleManager();
        _authScreenFlow = new AuthScreenFlow();
        // Kept across scene loads, such as the LoginScene load in OnPlayerLoggedOut.
        DontDestroyOnLoad(gameObject);
        _errorNavigator = new ErrorNavigator();
    }

    void Start()
    {
        App.launch(this);
    }

    protected override void initResources()
    {
        base.initResources();
        SoundFactory.onResourcesInit();
        onSoundEvent += SoundFactory.onSoundEvent;
        ActionFactory.debugLogAction.log("Game", "Resources initialized - 4");
        RENVARELAnalyticsTracker.Instance.LoadGameTracker(new LoadData4InitResourcesAnalyticsEvent(), VGSystem.getTimer() / VGSystem.MILLISECONDS_IN_SECOND);
    }

    public override void init()
    {
        base.init();

        var renvarelThirdPartySDKAggregator = new RENVARELThirdPartySDKAggregator();
        // Registers this object so the aggregator can call onSDKInitialized.
        renvarelThirdPartySDKAggregator.addInitListener(this);
        SdksAggregator = renvarelThirdPartySDKAggregator;

        ActionFactory.debugLogAction.log("Game", "FiresBaseSDK called - 1");

        // Installed as the global factory that ErrorNavigator later asks for dialogs.
        ErrorDialogFactory.setInstance(new RENVARELErrorDialogFactory());

        AuthenticationActionFactory.loadPlayerLoginDataAction.loginDataHandler = new RENVARELEnginePlayerLoginDataHandler();

        VGMediaPlayer.setupSoundSources();
        ActionFactory.debugLogAction.log("Game", "SetupSoundSources initialized - 2");
        RENVARELAnalyticsTracker.Instance.LoadGameTracker(new LoadData2SoundsSetupedAnalyticsEvent(), VGSystem.getTimer() / VGSystem.MILLISECONDS_IN_SECOND);

        _reconnection = new Reconnection();
        // Created inactive; tick still calls it each frame.
        _reconnection.Deactivate();

        _exitHandler = new ExitHandler();
        _battleRequestHandler = new BattleRequestHandler();

        InitializeLocalization();
        ActionFactory.debugLogAction.log("Game", "Localization initialized - 3");
        RENVARELAnalyticsTracker.Instance.LoadGameTracker(new LoadData3InitLocalizationAnalyticsEvent(), VGSystem.getTimer() / VGSystem.MILLISECONDS_IN_SECOND);

    }
    
    /// <summary>
    /// Called by the SDK aggregator once it is ready. It only reports an analytics event.
    /// </summary>
    public void onSDKInitialized()
    {
        RENVARELAnalyticsTracker.Instance.LoadGameTracker(new LoadData1FireBaseIsReadyAnalyticeEvent(), VGSystem.getTimer() / VGSystem.MILLISECONDS_IN_SECOND);
    }

    internal void OnPlayerLoggedOut()
    {
        SceneController.loadScene("LoginScene", false);
    }

    public void login()
    {
        var key = UserKeyManager.getInstance().getUserKey(string.Empty);
        
        // if not registered, register guest
        if (string.IsNullOrEmpty(key))
        {
            ActionFactory.loginAsGuestAction.registerGuest();
        }
        // else log in with the stored key
        else
        {
            loginByKey(key);
        }
    }

    public override void tick()
    {
        base.tick();

        // These objects are created in init, so tick relies on init having run first.
        _exitHandler.tick();
        _reconnection.tick();
        _battleRequestHandler.tick();
    }

    override protected void initAppDataLoader()
    {
        // Uses RENVARELLoaderChain, which adds a COPLoader after the base loaders.
        _appDataLoader = new RENVARELLoaderChain();
    }

    override protected void start()
    {
        base.start();

        ActionFactory.debugLogAction.log("Game", "AppDataLoaded - 5");

        // Runs before the login attempt at the end of start.
        _battleRequestHandler.initialize();
        ActionFactory.debugLogAction.log("Game", "BattleRequestHandler initialized - 6");
        RENVARELAnalyticsTracker.Instance.LoadGameTracker(new LoadData7BattleRequestHandlerInitAnalyticsEvent(), VGSystem.getTimer() / VGSystem.MILLISECONDS_IN_SECOND);

        login();
    }

    public void OnLobbyInitialized()
    {
        // Each call adds a new UnityPurchaser component to this GameObject.
        gameObject.AddComponent<UnityPurchaser>().InitializePurchasing();
        ActionFactory.debugLogAction.log("UnityPurchaser", "IAP UnityPurchaser init called - 7");
        RENVARELAnalyticsTracker.Instance.LoadGameTracker(new LoadData8UnityPurchaserInitAnalyticsEvent(), VGSystem.getTimer() / VGSystem.MILLISECONDS_IN_SECOND);
    }
    
    public Room Room
    {
        get { return _room; }
        set { _room = value; }
    }
    public RENVARELPlayer player
    {
        get { return _player; }
        set { _player = value; }
    }
    public BattleRequestHandler battleRequestHandler
    {
        get
        {
            return _battleRequestHandler;
        }
    }

    /// <summary>
    /// Supplies the game-specific config object to the base app.
    /// </summary>
    protected override Config generateConfig()
    {
        return new conf.RENVARELConfig();
    }

    public override void showError(int errorDialogID, int errorCode, bool critical)
    {
        // Delegates to ErrorNavigator, which only logs when the app's showErrors is off.
        _errorNavigator.showError(errorDialogID, errorCode, critical);
    }
    
    public void onEvent(SoundEventType type)
    {
        // Invokes every handler on onSoundEvent. initResources adds the sound factory's handler.
        onSoundEvent(type);
    }

    public Reconnection Reconnection
    {
        get { return _reconnection; }
    }

    private void InitializeBundleManager()
    {
        // The serialized flag picks local or remote bundle loading.
        var policy = _isLocalBundles
            ? (IBundleLoadingPolicy)new LocalBundleLoadingPolicy()
            : new RemoteBundleLoadingPolicy();

        AssetBundleManager = new AssetBundleManager(policy);
        // DialogsFactory reads every dialog from this bundle.
        AssetBundleManager.LoadAssetBundle("dialogs", new Hash128());
    }

    private void InitializeLocalization()
    {
        var currentLanguage = Application.systemLanguage.ToString();
        // Uses the device language name, for example "French", when I2 Localization has that
        // language. Otherwise it falls back to "English".
        LocalizationManager.CurrentLanguage = LocalizationManager.HasLanguage(currentLanguage) ? currentLanguage : "English";
    }

}
