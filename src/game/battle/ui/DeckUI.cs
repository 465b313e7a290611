/*
 * Keeps a stack of card-back objects whose count matches the cards left, each placed one step
 * further than the last. A drawn card can take the top card's pose so it starts from the stack.
 * Clicking the tooltip area shows the deck tooltip only while the stack is not empty.
 */
using System.Collections.Generic;

using game.battle.ui.cards;
using game.deck;
using game.UI.core;
using game.UI.tooltip;

using UnityEngine;
using UnityEngine.UI;

namespace game.battle.ui
{
    public class DeckUI : UIController
    {
        [SerializeField] private DeckCardUI _deckCardPrefab;
        [SerializeField] private Transform _cardsParent;
        [SerializeField] private Button _toolTipAreaButton;
        [SerializeField] private TooltipController _deckTooltip;

        /// <summary>
        /// Per-card step in local space. The card at index 3 sits at three times this, which is
        /// (-0.75, -0.75, -0.75) with the default.
        /// </summary>
        [SerializeField] private Vector3 _cardPositionOffset = new Vector3(-0.25f, -0.25f, -0.25f);

        private readonly List<DeckCardUI> _cardsList = new List<DeckCardUI>();

        public void SetCardsLeft(int count)
        {
            UpdateVisualDeck(count);
        }

        /// <summary>
        /// The card takes the top stack card's world position and rotation. With an empty stack it
        /// is left where it is.
        /// </summary>
        public void SetAsLastCard(CardViewBase card)
        {
            if(_cardsList.Count > 0)
            {
                var deckCard = _cardsList[_cardsList.Count - 1].transform;
                card.transform.position = deckCard.position;
                card.transform.eulerAngles = deckCard.eulerAngles;
            }
        }

        /// <summary>
        /// Only one loop runs: growing adds cards on top and shrinking removes them from the top,
        /// so the remaining cards never move.
        /// </summary>
        private void UpdateVisualDeck(int targetCardCount)
        {
            var prevCardCount = _cardsList.Count;
            for(int i = prevCardCount; i < targetCardCount; ++i)
            {
                CreateCard();
            }
            for(int i = targetCardCount; i < prevCardCount; ++i)
            {
                RemoveCard();
            }
        }

        private void RemoveCard()
        {
            var lastIndex = _cardsList.Count - 1;
            var lastCard = _cardsList[lastIndex];
            _cardsList.RemoveAt(lastIndex);
            Destroy(lastCard.gameObject);
        }

        private void CreateCard()
        {
            var index = _cardsList.Count;
            var targetPosition = index * _cardPositionOffset;
            var newCard = Instantiate(_deckCardPrefab, _cardsParent);
            newCard.transform.localPosition = targetPosition;
            _cardsList.Add(newCard);
        }

        /// <summary>
        /// The listener is added on enable and removed on disable, so it is registered once. A
        /// missing button is skipped.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            if(_toolTipAreaButton != null)
            {
                UIUtil.AddListener(_toolTipAreaButton, OnBattleDeckViewClicked);
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if(_toolTipAreaButton != null)
            {
                UIUtil.RemoveListener(_toolTipAreaButton, OnBattleDeckViewClicked);
            }
        }

        private void OnBattleDeckViewClicked()
        {
            if(_cardsList.Count > 0)
            {
                _deckTooltip.Show(2f);
            }
        }
    }
}
