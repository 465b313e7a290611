// The start's part of Unity: the scenes of the build with their root objects, the prefabs whose
// root component no caller asks for by type, the authored values without which a job cannot run,
// and the settings that point the game at this machine.
using System.Reflection;
using com.galmetia.app.client;
using System.Collections.Generic;
using core.assetbundle;
using game.chest;
using game.data;
using game.UI.shop;
using game.UI.swipe;
using game.UI.tooltip;
using TMPro;
using game.battle;
using game.battle.emotionVideos;
using game.battle.factory;
using game.battle.ui;
using game.battle.ui.cards;
using game.battle.ui.effects.cardEffects;
using game.battle.ui.effects.textEffects;
using game.deckBuilder;
using game.login;
using game.scenes;
using game.tutorial.controllers;
using game.UI;
using game.UI.lobby;
using game.UI.dialogs;
using game.ui.lobby;
using UnityEngine;
using UnityEngine.Headless;

namespace Player
{
    public static partial class GameScenes
    {
        /// <summary>
        /// BattleNavigator loads it when no App runs: the game's first scene.
        /// </summary>
        public const string First = "MainScene";

        public static void Register()
        {
            // The development server on this machine (Config.getCurrentHTTPServer).
            Config.isDevelopment = true;

            UnityEngine.Headless.Scenes.Register("MainScene", BuildMainScene);
            UnityEngine.Headless.Scenes.Register("LoginScene", BuildLoginScene);
            UnityEngine.Headless.Scenes.Register("LobbyScene", BuildLobbyScene);
            UnityEngine.Headless.Scenes.Register("BattleScene", BuildBattleScene);
            UnityEngine.Headless.Scenes.Register(BotTesterScene, BuildBotTesterScene);

            // The store's prices are the catalogue's (the store stand-in's console).
            UnityEngine.Purchasing.StandInStore.PriceOf = id => (decimal)RENVARELEngineCOP.instance.GetPremiumStuffInfo(id).NominalPrice;

            // Tooltips are hidden until TooltipController.Show shows them.
            Authoring.StartInactive(typeof(TooltipController));

            // Screen prefabs: ScreensController loads them by the names of its _screens entries.
            Authoring.RegisterPrefab("LobbyScreen", BuildLobbyScreen);
            Authoring.RegisterPrefab("ShopScreen", BuildShopScreen);
            Authoring.RegisterPrefab("PacksScreen", BuildPacksScreen);
            // DeckBuilderScreenController finds its FlexibleTableController in the scene, and
            // swipes over the screen page its collection (SwipeDetector).
            Authoring.RegisterPrefab("DeckBuilderScreen", BuildDeckBuilderScreen);
            Authoring.RegisterPrefab("LeaderboardScreen", typeof(LeaderBoardController));
            // EndBattleDialogController._states in EndBattleDialogStates order, each with the five
            // star slots EndBattleDialogStateView lights by rank, hidden until the dialog shows it.
            Authoring.RegisterPrefab("EndBattleDialog", prefab =>
            {
                var dialog = prefab.AddComponent<EndBattleDialogController>();
                var states = new EndBattleDialogStateView[6];
                for (int i = 0; i < states.Length; i++)
                {
                    var state = Authoring.Create(((EndBattleDialogStates)i).ToString(), prefab.transform);
                    states[i] = state.AddComponent<EndBattleDialogStateView>();
                    Authoring.Set(states[i], "_stars", Children(state, "Star", 5));
                    Authoring.Set(states[i], "_starBackgrounds", Children(state, "StarSlot", 5));
                }
                Authoring.Set(dialog, "_states", states);
            });
            // The credits roll up over 20 seconds, then the dialog closes (CreditDialogController).
            Authoring.RegisterPrefab("CreditsDialog", prefab =>
            {
                var credits = prefab.AddComponent<CreditDialogController>();
                Authoring.Set(credits, "_duration", 20f);
                Authoring.Set(credits, "_endPositionY", 2000f);
            });
            // LoginSceneController shows the spinner only while a request is on its way.
            Authoring.RegisterPrefab("LoginScreen", prefab => Hide(prefab.AddComponent<LoginScreenView>(), "_spinner"));
            Authoring.RegisterPrefab("RegisterScreen", prefab => Hide(prefab.AddComponent<RegisterScreenView>(), "_spinner"));
        }

        /// <summary>
        /// The bot tester's scene: the Game (its bots send requests through the game's queue and
        /// read its catalogue) and TMain.
        /// </summary>
        public const string BotTesterScene = "BotTesterScene";

        /// <summary>
        /// The Game object (kept across scenes by Game.Awake) with the sound factory Game.Awake
        /// looks up, the coroutine runner CardSpotView and the bundle loader use, and the dev
        /// console, which nothing in code creates.
        /// </summary>
        private static void BuildMainScene()
        {
            var gameObject = Authoring.Create("Game");
            var game = gameObject.AddComponent<Game>();
            gameObject.AddComponent<GameSoundFactory>();
            gameObject.AddComponent<CoroutineRunner>();
            // Game.InitializeBundleManager: bundles from StreamingAssets on this machine.
            Authoring.Set(game, "_isLocalBundles", true);
            // The UI canvas is laid out for the screen's resolution (FlexibleTableController reads
            // its CanvasScaler).
            Field(game, "_canvas").GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution = new Vector2(UnityEngine.Screen.width, UnityEngine.Screen.height);

            BuildDevConsole(gameObject.transform);

            gameObject.SetActive(true);
        }

        /// <summary>
        /// The login scene's root: LoginSceneController with the ScreensController it looks up.
        /// </summary>
        private static void BuildLoginScene()
        {
            var root = Authoring.Create("LoginScene");
            root.AddComponent<LoginSceneController>();
            Screens(root, Screen(game.scenes.Screens.Login, "LoginScreen"), Screen(game.scenes.Screens.Register, "RegisterScreen"));
            root.SetActive(true);
        }

        /// <summary>
        /// The lobby's root: LobbySceneController (its left panel comes with it) with the
        /// ScreensController it looks up, the lobby tutorial and the creators' icons.
        /// </summary>
        private static void BuildLobbyScene()
        {
            var root = Authoring.Create("LobbyScene");
            var lobby = root.AddComponent<LobbySceneController>();
            // MainLeftPanel._buttons: its items in the order of its button indexes, each with the
            // MainLeftPanelButton it raises.
            var leftPanel = (MainLeftPanel)Field(lobby, "_mainLeftPanel").GetComponent<MainLeftPanel>();
            Authoring.Set(leftPanel, "_buttons", new[]
            {
                LeftPanelItem(leftPanel, "LobbyItem", MainLeftPanelButton.Lobby),
                LeftPanelItem(leftPanel, "OpenPacksItem", MainLeftPanelButton.OpenPacks),
                LeftPanelItem(leftPanel, "MyDeckItem", MainLeftPanelButton.MyDeck)
            });
            Screens(root,
                Screen(game.scenes.Screens.Lobby, "LobbyScreen"),
                Screen(game.scenes.Screens.Shop, "ShopScreen"),
                Screen(game.scenes.Screens.OpenPacks, "PacksScreen"),
                Screen(game.scenes.Screens.DeckBuilder, "DeckBuilderScreen"),
                Screen(game.scenes.Screens.Leaderboard, "LeaderboardScreen"));
            root.AddComponent<LobbyTutorialController>();
            // The creators' icons and the determinants' looks for the fragment and card views
            // (YoutuberInfoFactory and DeterminateFactory).
            root.AddComponent<YoutuberInfoFactory>();
            root.AddComponent<DeterminateFactory>();
            root.SetActive(true);
        }

        /// <summary>
        /// The battle's root: BattleNavigator and the controllers and factories the battle reaches
        /// through their static events.
        /// </summary>
        private static void BuildBattleScene()
        {
            var root = Authoring.Create("BattleScene");
            // The battle's scripts and the scene's camera, through which CardDragController follows
            // the finger.
            Authoring.AddTogether(root, typeof(BattleNavigator), typeof(BattleDeckController),
                typeof(game.battle.ui.CardDragController), typeof(Camera), typeof(BattleTutorialController),
                typeof(CardsEffectController), typeof(TextEffectController), typeof(DeterminateFactory),
                typeof(YoutuberInfoFactory), typeof(BattleCardsScaler));
            // The table's card spots lie above the hand: CardDragController puts a card on the
            // table when it is dragged more than 30 units up.
            var deck = root.GetComponent<BattleDeckController>();
            Field(deck, "_playerDeck").transform.localPosition = new Vector3(0, 300);
            Field(deck, "_opponentDeck").transform.localPosition = new Vector3(0, 600);
            // Each spot's emotion video shows in a raw image under its mask.
            foreach (var spot in new[] { "_playerDeck", "_opponentDeck" })
            {
                var video = Field(Field(deck, spot).GetComponent<CardSpotView>(), "_emotionVideoPlayer");
                var screen = Authoring.Create("videoImage", Field(video.GetComponent<EmotionVideoPlayer>(), "_imageMask").transform);
                screen.AddComponent<UnityEngine.UI.RawImage>();
                screen.SetActive(true);
            }
            // The one step of the card's dissolve into the deck, which its animator plays.
            var disappear = Field(root.GetComponent<CardsEffectController>(), "_cardDisappearEffect");
            var dissolve = Authoring.Create("dissolve", Field(disappear.GetComponent<CardDisappearanceInDeckEffect>(), "_animator").transform);
            dissolve.AddComponent<YTGameEffects.TransformScaleAnimator>();
            dissolve.SetActive(true);
            root.SetActive(true);
        }

        private static void BuildBotTesterScene()
        {
            BuildMainScene();
            var root = Authoring.Create("BotTester");
            // TMain._environmentsCount: the bots it starts (--bots).
            Authoring.Set(root.AddComponent<botTester.TMain>(), "_environmentsCount", Program.Bots);
            root.SetActive(true);
        }

        /// <summary>
        /// The lobby screen, with ChestItemsPanel._chestItemsList: one item per chest slot, in slot
        /// order, each state of an item labelled.
        /// </summary>
        private static void BuildLobbyScreen(GameObject prefab)
        {
            var screen = prefab.AddComponent<MainScreenController>();
            var panel = Field(screen, "_chestItemsPanel").GetComponent<ChestItemsPanel>();
            var items = new LobbyChestItemController[ChestSet.MAX_CHESTS];
            for (int slot = 0; slot < items.Length; slot++)
            {
                var item = Authoring.Create("Chest" + slot, panel.transform);
                items[slot] = item.AddComponent<LobbyChestItemController>();
                Label(items[slot], "_openChestState", "Open");
                Label(items[slot], "_waitingUnlockChestState", "Unlocking");
                Label(items[slot], "_lockedChestState", "Locked");
                Label(items[slot], "_emptyChestState", "Empty");
                Under(items[slot], "_waitingUnlockChestState", "_remainingTimeText");
                TooltipText(items[slot], "_tooltip", "Tooltips/EMPTY_CHEST_SLOT");
                item.SetActive(true);
            }
            Authoring.Set(panel, "_chestItemsList", items);
            TooltipText(Field(screen, "_topPanel").GetComponent<MainScreenTopPanel>(), "_rankTooltip", "Tooltips/RANK");
        }

        /// <summary>
        /// The packs screen: each tab's parts in its panel (PacksScreenController's headers), the
        /// fragment items in the scroll view's content, the tabs one toggle group with the packs'
        /// on (OnEnable shows the packs tab), and the no-fragments tooltip's text.
        /// </summary>
        private static void BuildPacksScreen(GameObject prefab)
        {
            var screen = prefab.AddComponent<PacksScreenController>();
            Under(screen, "_packsPanelTransform", "_cardPackDraggableItem", "_packsStackItem", "_buyPackButton");
            Under(screen, "_fragmentsPanelTransform", "_fragmentScrollRect", "_emptyFragmentsPanel");
            Tabs(screen, "_packsToggle", "_fragmentsToggle");
            TooltipText(screen, "_noFragmentsTooltip", "Tooltips/NO_FRAGMENTS");
        }

        /// <summary>
        /// The toggles of the fields as one toggle group, the first on.
        /// </summary>
        private static void Tabs(Component screen, params string[] toggles)
        {
            var tabs = screen.gameObject.AddComponent<UnityEngine.UI.ToggleGroup>();
            foreach (var toggle in toggles)
                Field(screen, toggle).GetComponent<UnityEngine.UI.Toggle>().group = tabs;
            Field(screen, toggles[0]).GetComponent<UnityEngine.UI.Toggle>().isOn = true;
        }

        /// <summary>
        /// The deck builder with the FlexibleTableController it finds in the scene, which lays
        /// the collection out by the sizes of its viewport, the card and the arrows, and the
        /// SwipeDetector whose swipes page the collection. The collection's pages stand in the
        /// swiper's content (_cardContainer, which ClearCardsCollection empties), the filter
        /// toggles start as DeckBuilderModel does (every card shown), and the preview card stands
        /// in its panel, hidden until a hold shows it. Each tab's parts stand in its panel (the
        /// controller's headers), the craft and fuse panels hidden as the screen opens on the
        /// inventory (_currentTab), the tabs one toggle group with the inventory's on.
        /// </summary>
        private static void BuildDeckBuilderScreen(GameObject prefab)
        {
            var screen = prefab.AddComponent<DeckBuilderScreenController>();
            var table = prefab.AddComponent<FlexibleTableController>();
            prefab.AddComponent<SwipeDetector>();
            Size(Field(table, "_viewPort"), 900, 540);
            Size(Field(screen, "_cardPrefab"), 180, 250);
            Size(Field(screen, "_prevBtn"), 22, 60);
            Size(Field(screen, "_nextBtn"), 22, 60);
            Authoring.Set(screen, "_cardContainer", Field(Field(screen, "_slideSwiper").GetComponent<SlideSwiper>(), "_contentT").transform);
            foreach (var toggle in new[] { "_videosToggle", "_subscribersToggle", "_growthToggle" })
                Field(screen, toggle).GetComponent<UnityEngine.UI.Toggle>().isOn = true;
            Under(screen, "_cardPreviewBlock", "_cardPreview");
            Hide(screen, "_cardPreviewBlock");
            Under(screen, "_inventoryPanelTransform", "_videosToggle", "_subscribersToggle", "_growthToggle", "_abilityToggle",
                "_videosToggleText", "_subscribersToggleText", "_growthToggleText");
            Under(screen, "_craftPanelTransform", "_craftButton");
            Under(screen, "_fusePanelTransform", "_fuseButton");
            Hide(screen, "_craftPanelTransform", "_fusePanelTransform");
            Tabs(screen, "_inventoryToggle", "_craftToggle", "_fuseToggle");
        }

        private static void Size(GameObject gameObject, float width, float height)
        {
            ((RectTransform)gameObject.transform).sizeDelta = new Vector2(width, height);
        }

        /// <summary>
        /// The shop screen with ShopScreenController's tiles: one per card pack and coin pack of
        /// the catalogue (it fills them by index), each in its tab's panel, a card pack's discount
        /// text in its badge. The tabs are one toggle group, the card packs' on as the screen opens.
        /// </summary>
        private static void BuildShopScreen(GameObject prefab)
        {
            var screen = prefab.AddComponent<ShopScreenController>();
            var cardPacks = Tiles<ShopCardPackItem>(Field(screen, "_cardPacksPanel"), "CardPack", RENVARELEngineCOP.instance.cardsPacksInfos.Count);
            foreach (var tile in cardPacks)
                Under(tile, "_discountPanel", "_discountText");
            Authoring.Set(screen, "_cardPackItems", cardPacks);
            Authoring.Set(screen, "_coinPackItems", Tiles<ShopCoinPackItem>(Field(screen, "_coinPacksPanel"), "CoinPack", RENVARELEngineCOP.instance.coinsPacksInfos.Count));
            Tabs(screen, "_cardPacksToggle", "_coinPacksToggle");
            Hide(screen, "_coinPacksPanel");
        }

        private static List<T> Tiles<T>(GameObject parent, string name, int count) where T : Component
        {
            var tiles = new List<T>();
            for (int i = 0; i < count; i++)
            {
                var tile = Authoring.Create(name + i, parent.transform);
                tiles.Add(tile.AddComponent<T>());
                tile.SetActive(true);
            }
            return tiles;
        }

        /// <summary>
        /// A text naming the state shown by the object of the field.
        /// </summary>
        private static void Label(Component owner, string field, string text)
        {
            var label = Authoring.Create("label", Field(owner, field).transform);
            label.AddComponent<TextMeshProUGUI>().text = text;
            label.SetActive(true);
        }

        /// <summary>
        /// The text of the tooltip of the field, which the scene localizes: its term's translation.
        /// </summary>
        private static void TooltipText(Component owner, string tooltipField, string term)
        {
            var tooltip = Field(owner, tooltipField).GetComponent<TooltipController>();
            Field(tooltip, "_text").GetComponent<TextMeshProUGUI>().text = I2.Loc.LocalizationManager.GetTranslation(term);
        }

        private static MainLeftPanelItemView LeftPanelItem(MainLeftPanel panel, string name, MainLeftPanelButton type)
        {
            var item = Authoring.Create(name, panel.transform);
            var view = item.AddComponent<MainLeftPanelItemView>();
            Authoring.Set(view, "_type", type);
            item.SetActive(true);
            return view;
        }

        private static ScreenPrefab Screen(game.scenes.Screens type, string prefabName)
        {
            return new ScreenPrefab { Type = type, PrefabName = prefabName };
        }

        /// <summary>
        /// ScreensController._screens: the prefab of each screen type.
        /// </summary>
        private static void Screens(GameObject root, params ScreenPrefab[] screens)
        {
            Authoring.Set(root.AddComponent<ScreensController>(), "_screens", screens);
        }

        private static GameObject[] Children(GameObject parent, string name, int count)
        {
            var children = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                children[i] = Authoring.Create(name + i, parent.transform);
                children[i].SetActive(true);
            }
            return children;
        }

        private static GameObject Field(Component owner, string field)
        {
            var value = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
            return value as GameObject ?? ((Component)value).gameObject;
        }

        private static void Hide(Component owner, params string[] fields)
        {
            foreach (var field in fields)
                Field(owner, field).SetActive(false);
        }

        /// <summary>
        /// Moves the objects of the fields under the object of the first field, as the prefab
        /// nests them.
        /// </summary>
        private static void Under(Component owner, string parentField, params string[] fields)
        {
            var parent = Field(owner, parentField).transform;
            foreach (var field in fields)
                Field(owner, field).transform.SetParent(parent, false);
        }
    }
}
