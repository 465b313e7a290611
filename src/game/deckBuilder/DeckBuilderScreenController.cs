/*
 * Drives the deck-building screen. It filters the player's card collection into swipeable pages,
 * lists the default deck's cards beside them, and moves cards between the two on tap. Start
 * creates the model, fetches the player and deck, then builds everything through
 * ShowCardsCollection, and every filter change rebuilds the pages and deck list from scratch. A
 * tap on a collection card asks the deck to add it: an OK result spawns a deck row, greys the card
 * and sends an add request, and any other code is shown as a tooltip. A tap on a deck row reverses
 * this. Holding a card for the preview delay opens an enlarged preview, which Update polls for.
 */
using System;
using System.Collections.Generic;
using com.galmetia.app.common;
using game.actions;
using game.battle;
using game.battle.ui;
using game.battle.ui.cards;
using game.card;
using game.player;
using game.UI;
using game.UI.lobby;
using game.UI.swipe;
using game.utils;
using game.deckBuilder.itemView;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using game.UI.core;
using game.deck;
using game.scenes;
using game.UI.tooltip;

namespace game.deckBuilder
{
    public class DeckBuilderScreenController : ScreenControllerBase<LobbySceneController>
    {
        [SerializeField] private TextMeshProUGUI _cardsInDeckCount;
        [SerializeField] private TextMeshProUGUI _videosInDeckCount;
        [SerializeField] private TextMeshProUGUI _subscribersInDeckCount;
        [SerializeField] private TextMeshProUGUI _growthInDeckCount;
        [SerializeField] private Canvas _canvas;
        [SerializeField] private Button _backButton;
        [SerializeField] private Button _prevBtn;
        [SerializeField] private Button _nextBtn;
        [SerializeField] private Transform _cardContainer;
        [SerializeField] private SlideSwiper _slideSwiper;
        [SerializeField] private CardContainerView _cardContainerPrefab;
        [SerializeField] private GameObject _cardPrefab;
        [SerializeField] private GameObject _deckPrefab;
        [SerializeField] private RectTransform _contentDeckTrans;
        [SerializeField] private DeckBuilderPreviewPanel _cardPreviewBlock;
        [SerializeField] private CardUI _cardPreview;
        /// <summary>
        /// Seconds a card must stay pressed before the preview opens; Update counts
        /// _previewDelayTimer down from this value.
        /// </summary>
        [SerializeField] private float _previewDelay = 0.2f;
        [SerializeField] private DeckBuilderTooltipController _tooltipController;

        /// <summary>
        /// One item per collection card on the current pages, replaced on every rebuild and
        /// searched linearly to map a card back to its view.
        /// </summary>
        private List<CardItem> _cardItems;
        /// <summary>
        /// One row per card in _deck, kept in step by initDeckItem on add and removeCardFromDeck on
        /// removal.
        /// </summary>
        private List<DeckItem> _deckItems;

        //Inventory tab
        [Header("Inventory Tab")]
        [SerializeField] private Toggle _inventoryToggle;
        [SerializeField] private RectTransform _inventoryPanelTransform;
        [Header("Inventory Tab Filters")]
        [SerializeField] private Toggle _videosToggle;
        [SerializeField] private Toggle _subscribersToggle;
        [SerializeField] private Toggle _growthToggle;
        [SerializeField] private Toggle _abilityToggle;
        [SerializeField] private TextMeshProUGUI _videosToggleText;
        [SerializeField] private TextMeshProUGUI _subscribersToggleText;
        [SerializeField] private TextMeshProUGUI _growthToggleText;

        //Craft tab
        [Header("Craft Tab")]
        [SerializeField] private Toggle _craftToggle;
        [SerializeField] private RectTransform _craftPanelTransform;
        [SerializeField] private Button _craftButton;

        //Fuse tab
        [Header("Fuse Tab")]
        [SerializeField] private Toggle _fuseToggle;
        [SerializeField] private RectTransform _fusePanelTransform;
        [SerializeField] private Button _fuseButton;
        
        /// <summary>
        /// Starts as INVENTORY, the enum's default value, so clicking the inventory tab first does
        /// nothing in SwitchScreenTab.
        /// </summary>
        private DeckBuilderTabs _currentTab;
        private FlexibleTableController _flexibleTableController;
        private RENVARELPlayer _player;
        private CardDeck _deck;
        /// <summary>
        /// The player's cards that pass IsShowCard, in the player's order; the pages are built from
        /// this list, not from the full collection.
        /// </summary>
        private List<RENVARELCard> _collection;
        private ScreensController _screensController;
        private CardViewBase _previewSelectedCard;
        /// <summary>
        /// True from pointer down until release or until the preview opens; while it is set, Update
        /// counts down the delay.
        /// </summary>
        private bool _previewIsClicked;
        /// <summary>
        /// Guards ShowPreviewCard and HidePreviewCard so the block's PointerDown handler is
        /// subscribed at most once at a time.
        /// </summary>
        private bool _previewIsShowed;
        private float _previewDelayTimer;
        private DeckBuilderModel _model;

        /// <summary>
        /// Current filter flags. The type filters start on and the ability filter starts off, so at
        /// first every card passes IsShowCard.
        /// </summary>
        private class DeckBuilderModel
        {
            public bool ShowCardsOnlyWithAbility;
            public bool ShowVideosCard = true;
            public bool ShowSubscribersCard = true;
            public bool ShowGrowthCard = true;
        }

        private enum DeckBuilderTabs
        {
            INVENTORY,
            CRAFT,
            FUSE
        }

        private enum StateType
        {
            Idle,
            DraggingItem,
            PlayEffect
        }
        /// <summary>
        /// Looks up scene-wide controllers by type; FindObjectOfType returns the first active one
        /// found, or null if there is none.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            _screensController = FindObjectOfType<ScreensController>();
            _flexibleTableController = FindObjectOfType<FlexibleTableController>();
        }

        /// <summary>
        /// Runs after Awake. The model must exist before ShowCardsCollection calls IsShowCard, and
        /// the player's default deck is the only deck this screen edits.
        /// </summary>
        private void Start()
        {
            Game game = App.instance() as Game;       
            _model = new DeckBuilderModel();
            _player = game.player;
            _deck = _player.defaultDeck;
            setUpButtons();
            ShowCardsCollection();
        }

        private void setUpButtons()
        {
            _slideSwiper.setUpArrows(_prevBtn, _nextBtn);
        }

        /// <summary>
        /// Greys every collection item whose card is in the deck, comparing with Equals. The inner
        /// break stops at the first match, and onTransferred ignores items that are already marked.
        /// </summary>
        private void disableDeckCards()
        {
            foreach (CardItem cardItem in _cardItems)
            {
                foreach (RENVARELCard card in _deck.Cards)
                {
                    if (card.Equals(cardItem.card))
                    {
                        cardItem.onTransferred();
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Each subscription here is mirrored in OnDisable, so repeated enable and disable cycles
        /// don't stack handlers. The left panel stays hidden while this screen is active.
        /// </summary>
        private void OnEnable()
        {
            SceneController.HideLeftPanel();
            SwipeDetector.onSwipe += onSwipeDetected;
            UIUtil.AddListener(_inventoryToggle, OnInventoryTabClicked);
            UIUtil.AddListener(_craftToggle, OnCraftTabClicked);
            UIUtil.AddListener(_fuseToggle, OnFuseTabClicked);
            UIUtil.AddListener(_videosToggle, OnVideosClicked);
            UIUtil.AddListener(_subscribersToggle, OnSubscribersClicked);
            UIUtil.AddListener(_growthToggle, OnGrowthClicked);
            UIUtil.AddListener(_abilityToggle, OnAbilityClicked);
            _craftButton.onClick.AddListener(OnCraftClicked);
            _fuseButton.onClick.AddListener(OnFuseClicked);
            UIUtil.AddListener(_backButton, OnBackButtonClick);
        }

        private void OnDisable()
        {
            SceneController.ShowLeftPanel();
            SwipeDetector.onSwipe -= onSwipeDetected;
            UIUtil.RemoveListener(_inventoryToggle, OnInventoryTabClicked);
            UIUtil.RemoveListener(_craftToggle, OnCraftTabClicked);
            UIUtil.RemoveListener(_fuseToggle, OnFuseTabClicked);
            UIUtil.RemoveListener(_videosToggle, OnVideosClicked);
            UIUtil.RemoveListener(_subscribersToggle, OnSubscribersClicked);
            UIUtil.RemoveListener(_growthToggle, OnGrowthClicked);
            UIUtil.RemoveListener(_abilityToggle, OnAbilityClicked);
            _craftButton.onClick.RemoveListener(OnCraftClicked);
            _fuseButton.onClick.RemoveListener(OnFuseClicked);
            UIUtil.RemoveListener(_backButton, OnBackButtonClick);
        }

        /// <summary>
        /// A card passes unless the ability filter is on and it has no Skill, or its determinant
        /// type's filter is off. Types other than the three listed always pass the type check.
        /// Example: with ShowVideosCard false, a VIDEOS card returns false, while a GROWTH card
        /// with a skill returns true.
        /// </summary>
        private bool IsShowCard(RENVARELCard card)
        {
            if (_model.ShowCardsOnlyWithAbility && card.Skill == null)
            {
                return false;
            }

            switch ((DeterminantTypes) card.Info.determinantType)
            {
                case DeterminantTypes.VIDEOS when !_model.ShowVideosCard:
                    return false;
                case DeterminantTypes.SUBSCRIBERS when !_model.ShowSubscribersCard:
                    return false;
                case DeterminantTypes.GROWTH when !_model.ShowGrowthCard:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Collects the children first and destroys them afterwards, because destroying while
        /// enumerating a Transform changes the sequence being walked. DestroyImmediate removes them
        /// at once, so the rebuild that follows starts from empty containers in the same frame.
        /// </summary>
        private void ClearCardsCollection()
        {
            var children = new List<GameObject>();
            foreach (Transform child in _cardContainer) children.Add(child.gameObject);
            foreach (Transform child in _contentDeckTrans) children.Add(child.gameObject);
            children.ForEach(child => DestroyImmediate(child));
            _slideSwiper.Clear();
        }

        /// <summary>
        /// Rebuilds everything: the filtered collection, fresh item lists, labels, pages and deck
        /// list; the old pages and deck items are cleared first.
        /// </summary>
        private void ShowCardsCollection()
        {
            // The old views are destroyed here, and further down the item lists are replaced
            // rather than cleared.
            ClearCardsCollection();
            List<RENVARELCard> cards = _player.cards;
            _collection = new List<RENVARELCard>(cards.Count);
            foreach (var card in cards)
            {
                if (IsShowCard(card))
                {
                    _collection.Add(card);                    
                }
            }           

            _cardItems = new List<CardItem>();
            _deckItems = new List<DeckItem>();
            // setUpCollectionUI reads CountElements from this controller for the page size right
            // after this call.
            _flexibleTableController.Init(_cardPrefab, _prevBtn, _nextBtn);
            updateLabels();
            setUpCollectionUI();
            setUpDeckUI();

            // Must run after both item lists are built, because it marks the collection items
            // whose card is already in the deck.
            disableDeckCards();
            _slideSwiper.updateArrowsInteractability();
        }
        
        private void OnBackButtonClick()
        {
            SceneController.ChangeScreen(Screens.Lobby);
        }
        
        private void OnInventoryTabClicked(bool value)
        {
            SwitchScreenTab(DeckBuilderTabs.INVENTORY);
        }
        
        private void OnCraftTabClicked(bool value)
        {
            SwitchScreenTab(DeckBuilderTabs.CRAFT);
        }
        
        private void OnFuseTabClicked(bool value)
        {
            SwitchScreenTab(DeckBuilderTabs.FUSE);
        }
        
        /// <summary>
        /// Each filter toggle shows or hides its label, stores the flag, then rebuilds the whole
        /// screen.
        /// </summary>
        private void OnVideosClicked(bool value)
        {
            _videosToggleText.gameObject.SetActive(value);
            _model.ShowVideosCard = value;
            ShowCardsCollection();
        }

        private void OnSubscribersClicked(bool value)
        {
            _subscribersToggleText.gameObject.SetActive(value);
            _model.ShowSubscribersCard = value;
            ShowCardsCollection();
        }
        
        private void OnGrowthClicked(bool value)
        {
            _growthToggleText.gameObject.SetActive(value);
            _model.ShowGrowthCard = value;
            ShowCardsCollection();
        }
        
        private void OnAbilityClicked(bool value)
        {
            _model.ShowCardsOnlyWithAbility = value;
            ShowCardsCollection();
        }
        
        private void OnCraftClicked()
        {
            if (_currentTab != DeckBuilderTabs.CRAFT)
                return;
        }
        
        private void OnFuseClicked()
        {
            if (_currentTab != DeckBuilderTabs.FUSE)
                return;
        }
        
        /// <summary>
        /// Clicking the already active tab does nothing. Otherwise all three panels are hidden and
        /// the chosen one is shown. The tab callbacks ignore the toggle value, so a toggle turning
        /// off also switches to its tab.
        /// </summary>
        private void SwitchScreenTab(DeckBuilderTabs tab)
        {
            if (tab == _currentTab)
            {
                return;
            }
            _currentTab = tab;
            
            HideAllTabs();
            ShowTab();
        }

        private void HideAllTabs()
        {
            _inventoryPanelTransform.gameObject.SetActive(false);
            _craftPanelTransform.gameObject.SetActive(false);
            _fusePanelTransform.gameObject.SetActive(false);
        }
        
        
        private void ShowTab()
        {
            switch (_currentTab)
            {
                case DeckBuilderTabs.INVENTORY:
                    _inventoryPanelTransform.gameObject.SetActive(true);
                    break;
                case DeckBuilderTabs.CRAFT:
                    _craftPanelTransform.gameObject.SetActive(true);
                    break;
                case DeckBuilderTabs.FUSE:
                    _fusePanelTransform.gameObject.SetActive(true);
                    break;
            }
        }

        private void setUpDeckUI()
        {
            foreach (RENVARELCard card in _deck.Cards)
            {
                initDeckItem(card);
            }
        }

        /// <summary>
        /// Fills pages of CountElements cards each and starts a new page only when the current one
        /// is full and cards remain, so no empty page is left at the end. Example: with 6 per page
        /// and 13 cards, new pages start after cards 6 and 12, giving pages of 6, 6 and 1. An empty
        /// collection still gets one empty page.
        /// </summary>
        private void setUpCollectionUI()
        {
            var maxCardsCountOnCollectionPage = _flexibleTableController.CountElements;
            int cardCount = 0;
            CardContainerView container = initCardContainer();
            int containerCount = 0;
            foreach (var card in _collection)
            {
                initCardItem(container, card);
                cardCount++;
                if (cardCount % maxCardsCountOnCollectionPage == 0 && cardCount < _collection.Count)
                {
                    container = initCardContainer();
                    containerCount++;
                }
            }

            // Resets the horizontal scroll of the card container to the start and keeps its
            // vertical offset.
            RectTransform containerTrans = _cardContainer.gameObject.GetComponent<RectTransform>();
            containerTrans.anchoredPosition =
                new Vector2(0, containerTrans.anchoredPosition.y);

            // Tags each new item with the deck's verdict for adding its card.
            UpdateLimitsOnAllCards();
        }

        /// <summary>
        /// A rightward swipe pages back and a leftward one pages forward; other directions are
        /// ignored.
        /// </summary>
        private void onSwipeDetected(SwipeData data)
        {
            if (data.isRight())
                _slideSwiper.previous();
            else if (data.isLeft())
                _slideSwiper.next();
        }

        private void updateLabels()
        {
            updateDeckCardCountersText();
            updateDeckTypeCountersText();
        }

        /// <summary>
        /// Formats a copy of the invariant format, because the shared instance is read-only, with a
        /// space as the group separator. Example: 1234567 becomes "1 234 567".
        /// </summary>
        private string getFormattedTotalSubs()
        {
            var numberFormat = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.InvariantCulture.NumberFormat.Clone(); 
            numberFormat.NumberGroupSeparator = " ";
            return _deck.totalSubs.ToString("#,0", numberFormat); 
        }

        private string getFormattedAvgVideos()
        {
            return _deck.avgVideos.ToString();
        }

        /// <summary>
        /// Casting truncates toward zero, and a plus is added only for positive values. Examples:
        /// 3.7 gives "+3", -2.5 gives "-2", and 0.4 gives "0".
        /// </summary>
        private string getFormattedAvgGrowth()
        {
            int avg = (int)_deck.avgGrowth;
            string sign = string.Empty;
            if (avg > 0) sign = "+";
            return sign + avg.ToString();
        }

        private void updateDeckCardCountersText()
        {
            // The caps shown here are the deck's own limits, the same ones the tooltip texts use.
            updateLabelText(_cardsInDeckCount, _deck.Cards.Count, CardDeck.MAX_CARDS);
        }

        private void updateDeckTypeCountersText()
        {
            updateLabelText(_videosInDeckCount, _deck.numberOfVideosCards, CardDeck.MAX_VIDEOS_CARD_TYPE);
            updateLabelText(_subscribersInDeckCount, _deck.numberOfSubsCards, CardDeck.MAX_SUBS_CARD_TYPE);
            updateLabelText(_growthInDeckCount, _deck.numberOfGrowthCards, CardDeck.MAX_GROWTH_CARD_TYPE);
        }

        /// <summary>
        /// Renders the value as current/cap, for example "12/30".
        /// </summary>
        private void updateLabelText(TextMeshProUGUI label, int currentValue, int maxValue)
        {
            label.text = string.Format("{0}/{1}", currentValue, maxValue);
        }

        /// <summary>
        /// Spawns the card prefab into the given page, wraps it in a CardItem and routes its tap,
        /// press and release events here. The lambda captures this item, so each tap reaches its
        /// own wrapper.
        /// </summary>
        private CardItem initCardItem(CardContainerView containerInstance, RENVARELCard card)
        {
            var instance = Instantiate(_cardPrefab);
            instance.transform.SetParent(containerInstance.gameObject.transform, false);
            CardItem item = new CardItem(instance, card);
            UIUtil.AddListener(item.button, () => { onCardItemClicked(item); });
            item.CardPointerDownEvent += OnCardPointerDown;
            item.CardPointerUpEvent += OnCardPointerUp;
            _cardItems.Add(item);
            return item;
        }

        /// <summary>
        /// Appends a row for the card to the deck list; tapping the row removes that card from the
        /// deck.
        /// </summary>
        private DeckItem initDeckItem(RENVARELCard card)
        {
            var instance = Instantiate(_deckPrefab);
            instance.transform.SetParent(_contentDeckTrans, false);
            DeckItem item = new DeckItem(instance, card);
            UIUtil.AddListener(item.button, () => { onDeckItemClicked(item); });
            _deckItems.Add(item);
            return item;
        }

        /// <summary>
        /// Matches by reference and returns the first row holding this exact card object, or null.
        /// </summary>
        private DeckItem FindDeckItemByCard(RENVARELCard card)
        {
            foreach (DeckItem deckItem in _deckItems)
            {
                if (deckItem.card == card)
                {
                    return deckItem;
                }
            }

            return null;
        }

        /// <summary>
        /// A tap toggles the card. If it is already in the deck, the tap acts like tapping its deck
        /// row. Otherwise the deck decides, and only an OK result changes the UI, sends the add
        /// request and refreshes every item's limit tag, since one add can bring other cards to a
        /// cap.
        /// </summary>
        private void onCardItemClicked(CardItem item)
        {
            if (item.inDeck)
            {
                DeckItem deckItem = FindDeckItemByCard(item.card);
                if (deckItem != null)
                {
                    onDeckItemClicked(deckItem);
                }
            }
            else
            {
                RENVARELCard card = item.card;
                DeckResponseCode result = _deck.AddCard(card);
                if (result == DeckResponseCode.OK)
                {
                    initDeckItem(card);
                    item.onTransferred();
                    updateLabels();
                    RENVARELAnalyticsTracker.Instance.DeckEditorTracker("changed");
                    ActionFactory.addCardToDeck.performRequest(_player, card, _deck.Id);
                    UpdateLimitsOnAllCards();
                }
                else
                {
                    // The tooltip controller turns the failure code into its localized limit
                    // message.
                    _tooltipController.showAddErrorTooltip(result);
                }
            }
        }

        /// <summary>
        /// Removes the card from the deck and drops its row, ungreys the collection card, then
        /// sends the removal request. onCardItemClicked also calls this for cards already in the
        /// deck.
        /// </summary>
        public void onDeckItemClicked(DeckItem item)
        {
            removeCardFromDeck(item);
            enableCardInCollection(item);
            ActionFactory.removeCardFromDeck.performRequest(_player, item.card, _deck.Id);
            RENVARELAnalyticsTracker.Instance.DeckEditorTracker("changed");
        }

        private void enableCardInCollection(DeckItem item)
        {
            CardItem collectionItem = GetCardItemByCard(item.card);
            if (collectionItem != null)
            {
                collectionItem.onTransferredBack();
            }
            updateLabels();
        }

        /// <summary>
        /// Unparenting before Destroy takes the row out of the list at once, because Destroy only
        /// takes effect at the end of the frame. Limits are refreshed because a removal can lift a
        /// cap on other cards.
        /// </summary>
        private void removeCardFromDeck(DeckItem item)
        {
            _deck.RemoveCard(item.card);
            item.gameObject.transform.parent = null;
            Destroy(item.gameObject);
            _deckItems.Remove(item);
            UpdateLimitsOnAllCards();
        }

        private void UpdateLimitsOnAllCards()
        {
            foreach (var item in _cardItems)
            {
                var result = _deck.isCardAllowed(item.card);
                item.setActivityLabel(result);
            }
        }

        /// <summary>
        /// Matches with Equals and returns the first item, or null when the card is filtered out of
        /// the current pages.
        /// </summary>
        private CardItem GetCardItemByCard(RENVARELCard other)
        {
            foreach (CardItem item in _cardItems)
            {
                if (item.card.Equals(other))
                {
                    return item;
                }
            }

            return null;
        }

        private CardContainerView initCardContainer()
        {
            CardContainerView instance = Instantiate(_cardContainerPrefab);
            instance.transform.SetParent(_slideSwiper.contentTrans, false);
            return instance;
        }

        /// <summary>
        /// Remembers the pressed card and restarts the countdown, so a new press before the delay
        /// ends starts over.
        /// </summary>
        private void OnCardPointerDown(CardViewBase card)
        {
            _previewSelectedCard = card;
            _previewIsClicked = true;
            _previewDelayTimer = _previewDelay;
        }

        private void OnCardPointerUp()
        {
            _previewIsClicked = false;
        }

        /// <summary>
        /// Subscribes to the block's PointerDown only on opening, and HidePreviewCard unsubscribes,
        /// so a tap on the block closes the preview once. The scale is set to 0.8 on every show.
        /// </summary>
        private void ShowPreviewCard()
        {
            if (_previewIsShowed)
            {
                return;
            }

            _cardPreview.Card = _previewSelectedCard.Card;
            _cardPreviewBlock.PointerDown += OnPreviewBlockClicked;
            _previewIsShowed = true;
            _cardPreviewBlock.Show();
            _cardPreview.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }

        private void HidePreviewCard()
        {
            if (!_previewIsShowed)
            {
                return;
            }

            _previewIsShowed = false;
            _cardPreviewBlock.PointerDown -= OnPreviewBlockClicked;
            _cardPreviewBlock.Hide();
        }

        private void OnPreviewBlockClicked()
        {
            HidePreviewCard();
        }
        
        /// <summary>
        /// Once the timer reaches zero while the card is still pressed, this opens the preview and
        /// clears the flag so it fires once per press. Releasing early clears the flag and cancels
        /// the preview.
        /// </summary>
        private void Update()
        {
            if (_previewIsClicked)
            {
                _previewDelayTimer -= Time.deltaTime;
                if (_previewDelayTimer <= 0)
                {
                    ShowPreviewCard();
                    _previewIsClicked = false;
                }
            }
        }
    }
}
