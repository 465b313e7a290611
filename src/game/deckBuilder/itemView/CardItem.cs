/*
 * Wraps one collection card view. It tracks whether the card sits in the deck and greys the view
 * to match, and forwards the view's press and release to whoever subscribes. The constructor adds
 * a Button to the card object, which ViewItem.button later returns for tap handling.
 */
using game.battle.ui;
using game.battle.ui.cards;
using game.deck;
using game.utils;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.deckBuilder.itemView
{
    public class CardItem : ViewItem
    {
        public Action<CardViewBase> CardPointerDownEvent;
        public Action CardPointerUpEvent;

        private CardDeckBuilderUI _view;
        private bool _inDeck;
        private GameObject _inactiveCard;

        public CardItem(GameObject cardObject, card.RENVARELCard card) : base(cardObject, card)
        {
            _inDeck = false;

            _view = _gameObject.GetComponent<CardDeckBuilderUI>();
            _gameObject.AddComponent<Button>();
            _view.Card = card;
            _view.PointerDown += OnCardPointerDown;
            _view.PointerUp += OnCardPointerUp;
        }

        /// <summary>
        /// Only the first call after the card enters the deck changes the view; onTransferredBack
        /// undoes it the same way.
        /// </summary>
        public void onTransferred()
        {
            if (!_inDeck)
            {
                _inDeck = true;
                _view.SetInactive(true);
            }
        }

        public void onTransferredBack()
        {
            if (_inDeck)
            {
                _inDeck = false;
                _view.SetInactive(false);
            }
        }

        public bool inDeck
        {
            get
            {
                return _inDeck;
            }
        }

        public void setActivityLabel(DeckResponseCode code)
        {
            _view.setActivityLabel(code);
        }

        private void OnCardPointerDown(CardViewBase card)
        {
            ActionUtils.SafeRaise(CardPointerDownEvent, card);
        }

        /// <summary>
        /// Drops the released card, so listeners only learn that a release happened.
        /// </summary>
        private void OnCardPointerUp(CardViewBase card)
        {
            ActionUtils.SafeRaise(CardPointerUpEvent);
        }
    }
}
