/*
 * Shows card views for a DropCardsController, each with a drop-sign child that shows whether the
 * card is marked. UpdateCards compares the given card list with the current views, destroying
 * views whose card is gone and creating views for new cards. Card presses go to the controller,
 * which calls MarkCardToDrop back. Show must come before any click or Close, since both use
 * _controller. Every view in _currentCards has exactly one sign in _cardToCrossMap, and the two
 * maps are filled and emptied together.
 */
using System;
using System.Collections.Generic;
using game.battle.ui.cards;
using game.battle.ui.common;
using game.card;
using game.UI.core;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace game.battle.ui.dropCards
{
    public class DropCardsView : UIController, IDisposable
    {
        [SerializeField] private CardViewBase _cardPrefab;
        [SerializeField] private CardDropSignView _dropSignPrefab;
        [SerializeField] private RectTransform _cardsParent;
        [SerializeField] private ButtonWithDisableAnimView _confirmButton;
        [SerializeField] private TextMeshProUGUI _headerText;
        [SerializeField] private TextMeshProUGUI _descriptionText;
        [SerializeField] private TextMeshProUGUI _noCardsText;

        private DropCardsController _controller;
        /// <summary>
        /// One view per card model. Dictionary.Add throws if the same card appears twice in a list
        /// given to UpdateCards.
        /// </summary>
        private readonly Dictionary<RENVARELCard, CardViewBase> _currentCards = new Dictionary<RENVARELCard, CardViewBase>();
        private readonly Dictionary<CardViewBase, CardDropSignView> _cardToCrossMap = new Dictionary<CardViewBase, CardDropSignView>();

        public void Show(DropCardsController controller)
        {
            SetActive(true);
            _controller = controller;
            // A listener is added on each Show and removed in Close, so the two calls must be
            // paired or the handler runs more than once.
            _confirmButton.AddListener(_controller.onConfirmClicked);
            EnableConfirm();
        }

        public void UpdateCards(List<RENVARELCard> cards)
        {
            Debug.Log("Update cards : " + cards.Count);
            // Working copy, so removing entries leaves the caller's list unchanged.
            List<RENVARELCard> createCards = new List<RENVARELCard>(cards.ToArray());
            List<CardViewBase> destroyCards = new List<CardViewBase>();
            // For example, with current cards {A, B} and new list [B, C], B is kept, A is
            // destroyed and C is created.
            foreach (KeyValuePair<RENVARELCard, CardViewBase> pair in _currentCards)
            {
                if (cards.Contains(pair.Key))
                {
                    createCards.Remove(pair.Key);
                }
                else
                {
                    destroyCards.Add(pair.Value);
                }
            }
            // Views are destroyed after the loop because a Dictionary cannot be modified while it
            // is being enumerated.
            destroyCards.ForEach(card =>
            {
                // The view's Card is used as the key; CreateCard set it to the same model.
                _currentCards.Remove(card.Card);
                DestroyCard(card, false);
                // The sign entry is removed only after DestroyCard, which still reads it.
                _cardToCrossMap.Remove(card);
            });
            createCards.ForEach(card => CreateCard(card));
            // The no-cards text is visible exactly when no views remain.
            _noCardsText.gameObject.SetActive(_currentCards.Count == 0);
        }

        public void Close()
        {
            gameObject.SetActive(false);
            // Requires the controller set by Show.
            _confirmButton.RemoveListener(_controller.onConfirmClicked);
            foreach (CardViewBase card in _currentCards.Values)
            {
                DestroyCard(card, false);
            }
            // The maps are cleared after the loop for the same enumeration reason.
            _currentCards.Clear();
            _cardToCrossMap.Clear();
        }

        public void Dispose()
        {
            Close();
            _controller = null;
            // Close runs first, so listeners and card views are released before the object is
            // destroyed.
            Destroy(gameObject);
        }

        public void ShowDiscardCardText()
        {
            // These texts are fixed English strings and are not localized.
            _headerText.text = "Discard Card";
            _descriptionText.text = "Select card to discard";
        }

        public void SetNoCardsText(string text)
        {
            _noCardsText.text = text;
            // Shown regardless of the card count; the next UpdateCards sets its visibility again.
            _noCardsText.gameObject.SetActive(true);
        }

        private void OnCardPointerDown(CardViewBase cardUI)
        {
            _controller.onCardClicked(cardUI.Card);
        }
        
        public void MarkCardToDrop(RENVARELCard cardModel, bool isMarked)
        {
            CardViewBase card = GetCardView(cardModel);
            // The model must have a view: GetCardView returns null for an unknown model, and
            // indexing the map with null throws.
            _cardToCrossMap[card].ChangeMarkState(card, isMarked);
        }

        public void DisableConfirm()
        {
            _confirmButton.interactable = false;
        }

        public void EnableConfirm()
        {
            _confirmButton.interactable = true;
        }

        private void CreateCard(RENVARELCard card, bool withAnim = true)
        {
            CardViewBase cardView = Instantiate(_cardPrefab, _cardsParent);
            cardView.Card = card;
            cardView.PointerDown += OnCardPointerDown;
            _currentCards.Add(card, cardView);
            CreateDropSign(cardView);
        }

        private void DestroyCard(CardViewBase card, bool withAnim = true)
        {
            card.PointerDown -= OnCardPointerDown;
            if (withAnim)
            {
                // With animation, the card is destroyed after 5 seconds, but its sign below is
                // destroyed at once.
                Destroy(card.gameObject, 5f);
            }
            else
            {
                Destroy(card.gameObject);
            }
            CardDropSignView sign = _cardToCrossMap[card];
            Destroy(sign.gameObject);
        }

        private CardViewBase GetCardView(RENVARELCard model)
        {
            return _currentCards.ContainsKey(model) ? _currentCards[model] : null;
        }

        private void CreateDropSign(CardViewBase card)
        {
            // The sign is a child of the card view, so it also goes when the card object is
            // destroyed.
            CardDropSignView dropSign = Instantiate(_dropSignPrefab, card.transform);
            _cardToCrossMap.Add(card, dropSign);
        }

        public List<CardViewBase> GetCurrentCardsViews()
        {
            List<CardViewBase> views = new List<CardViewBase>();
            foreach (RENVARELCard card in _currentCards.Keys)
            {
                views.Add(_currentCards[card]);
            }
            return views;
        }
    }
}
