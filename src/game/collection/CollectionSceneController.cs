/*
 * Builds the card collection screen. On Start it takes the player's cards from the app's Game
 * instance and wires the prev/next buttons to the slide swiper. It then lays the cards out as a
 * series of grid pages, each sized to the viewport. Each card is instantiated from a prefab,
 * wrapped in a CardItem with a click listener, and kept in _cardItems.
 */
using System;
using game.card;
using game.deckBuilder.itemView;
using game.player;
using game.UI.swipe;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using RectTransform = UnityEngine.RectTransform;

namespace game.collection
{
    public class CollectionSceneController : MonoBehaviour
    {
        #region inspector

        [SerializeField] private Camera _camera;
        [SerializeField] private Canvas _canvas;

        [SerializeField] private Button _prevBtn;
        [SerializeField] private Button _nextBtn;

        [SerializeField] private SlideSwiper _slideSwiper;

        [SerializeField] private GameObject _cardPrefab;
        [SerializeField] private GameObject _cardGridPrefab;
        [SerializeField] private GameObject _viewport;

        [SerializeField] private GameObject _content;

        #endregion

        private System.Collections.Generic.List<CardItem> _cardItems;

        private RENVARELPlayer _player;
        private System.Collections.Generic.List<RENVARELCard> _collection;

        void Start()
        {
            Game game = com.galmetia.app.common.App.instance() as Game;
            _player = game.player;
            _collection = _player.cards;
            _cardItems = new System.Collections.Generic.List<CardItem>();

            setUpButtons();
            // Buttons are wired before the grids are created.
            setUpCollectionUI();
        }

        private void setUpCollectionUI()
        {
            // Instantiate Layout elements with the current number of items

            var cardRect = _cardPrefab.GetComponent<RectTransform> ();
            float cardSizeW = cardRect.rect.width;
            float cardSizeH = cardRect.rect.height;
            
            var viewportRect = _viewport.GetComponent<RectTransform>();
            float viewportSizeW = viewportRect.rect.width;
            float viewportSizeH = viewportRect.rect.height;
            
            var gridLayoutElement = _cardGridPrefab.GetComponent<LayoutElement>();
            // This writes to the grid prefab itself, not an instance, so every grid instantiated
            // below inherits the viewport size.
            gridLayoutElement.preferredWidth = viewportSizeW;
            gridLayoutElement.preferredHeight = viewportSizeH;
            
            var gridLayoutGroup = _cardGridPrefab.GetComponent<GridLayoutGroup>();
            float spacing = gridLayoutGroup.spacing.x;
            // One spacing is taken off and each card counts with its spacing. For example, a 1000
            // viewport, 20 spacing and 180 card width give 980/200 = 4.9, truncated to 4 per row.
            // With constraintCount 2, a page holds 8.
            int maxRowCards = (int)((viewportSizeW - (spacing)) / (cardSizeW + spacing));
            int gridSize = maxRowCards * gridLayoutGroup.constraintCount;

            // For example, 19 cards with 8 per page need ceil(2.375) = 3 grids, and the last one
            // holds 3 cards.
            var gridsToCreate = (int)Math.Ceiling((double)_collection.Count / gridSize);
            int currentCard = 0;

            for (int i = 0; i < gridsToCreate; i++)
            {
                GameObject grid = Instantiate(_cardGridPrefab, _content.transform);
                var newLayoutGroup = grid.GetComponent<GridLayoutGroup>();
                // cellSize is set on each instance to the card prefab's size, so cells match the
                // cards whatever the grid prefab holds.
                newLayoutGroup.cellSize = new Vector2(cardSizeW, cardSizeH);
                
                // currentCard carries across grids, so each page continues where the previous one
                // stopped, and the final page may be partly filled.
                for(int j = 0; j < gridSize && currentCard < _collection.Count; j++)
                {
                    initCardItem(grid.transform, _collection[currentCard++]);
                }
            }
        }
        
        private CardItem initCardItem(Transform parent , RENVARELCard card)
        {
            GameObject cardObject = Instantiate(_cardPrefab , parent) ;
            CardItem item = new CardItem(cardObject, card) ;
            // The lambda captures this item, so each button passes its own CardItem to the
            // handler.
            item.button.AddListener(() => onCardItemClicked(item)) ;
            _cardItems.Add(item) ;
            
            return item;
        }
        
        private void onCardItemClicked(CardItem item)
        {
            
        }

        private void setUpButtons()
        {
            _slideSwiper.setUpArrows(_prevBtn, _nextBtn);
        }
    }
}
