/*
 * Keeps a list of mini-card views in step with the battle player's hand and parents them under the
 * HandDeckView, which does the fan layout. updateCardsOnHand rebinds existing views by index and
 * creates views only for hand cards beyond the list. It never drops surplus views; removeCard and
 * pullRandomCard take views out of the list. A new view starts either at a position saved from the
 * cards confirmed in the mulligan or at the deck, and UICardCreated lets other code hook each new
 * view. init must run before updateCardsOnHand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using game.battle.mulligan;
using game.battle.ui.cards;
using game.battle.ui.events;
using game.card;
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.galmetia.app.common;
using game.UI.tooltip;
using game.utils;

namespace game.battle.ui
{
    public class PlayerHandView : MonoBehaviour
    {
        [SerializeField] private CardMiniUI _miniCardPrefab;
        [SerializeField] private HandDeckView _cardsHolder;
        [SerializeField] private DeckUI _deckUi;
        [SerializeField] private Button _toolTipAreaButton;
        [SerializeField] private TooltipController _opponentHandTooltip;
        
        private BattlePlayer _player;
        /// <summary>
        /// Views in hand order: view i shows hand card i.
        /// </summary>
        private List<CardMiniUI> _cards = new List<CardMiniUI>();
        /// <summary>
        /// World positions waiting to be used by new views, first in, first out, refilled at each
        /// mulligan confirmation.
        /// </summary>
        private readonly Queue<Vector3> _startPositionOfCreatedCards = new Queue<Vector3>();

        public event Action<CardMiniUI> UICardCreated;

        public void init(BattlePlayer player)
        {
            _player = player;
        }

        private CardMiniUI createUICard(RENVARELCard card)
        {
            CardMiniUI result = Instantiate(_miniCardPrefab, _cardsHolder.transform);
            result.Card = card;

            // Raised after Card is set and before the view is positioned or added to the hand.
            ActionUtils.SafeRaise(UICardCreated, result);

            // After a mulligan the first new cards start where the confirmed mulligan cards were,
            // one position each; later ones come from the deck.
            if (_startPositionOfCreatedCards.Count > 0)
            {
                result.transform.position = _startPositionOfCreatedCards.Dequeue();
            }
            else
            {
                // Without saved positions, the view is handed to the deck UI through
                // SetAsLastCard.
                _deckUi.SetAsLastCard(result);
            }
            // AddCard keeps the world position, so the view animates from its start point into the
            // fan.
            _cardsHolder.AddCard(result);
            return result;
        }

        public void removeCard(CardMiniUI cardUI)
        {
            // Only the list entry goes; the view's GameObject is neither destroyed nor unparented
            // here.
            bool removed = _cards.Remove(cardUI);
            if (!removed)
            {
                Debug.LogError("WHAT THE HELL??");
            }
        }

        public void updateCardsOnHand()
        {
            var hand = _player.hand;
            // For example, with 5 hand cards and 3 views, views 0 to 2 are rebound to cards 0 to
            // 2, and new views are created for cards 3 and 4.
            for (int i = 0; i < hand.cardsCount; ++i)
            {
                if (i < _cards.Count)
                    _cards[i].Card = hand.getCardAt(i);
                else
                {
                    _cards.Add(createUICard(hand.getCardAt(i)));
                }
            }
        }

        public CardMiniUI pullRandomCard()
        {
            if (_cards.Count > 0)
            {
                // The integer Range excludes its maximum, so every index from 0 to Count-1 can be
                // picked.
                int randomInd = UnityEngine.Random.Range(0, _cards.Count);
                CardMiniUI cardUI = _cards[randomInd];
                removeCard(cardUI);
                return cardUI;
            }
            Debug.LogError("PlayerCardsHand: there is no active cards!");
            // Callers get null when the list is empty.
            return null;
        }

        private void OnEnable()
        {
            // This is a static event, so the handler is removed again in OnDisable.
            MulliganController.MulliganConfirmedCardsViews += OnGetStartedCardPositions;

            if (_toolTipAreaButton != null)
            {
                UIUtil.AddListener(_toolTipAreaButton, OnBattleHandClicked);
            }
        }

        private void OnDisable()
        {
            MulliganController.MulliganConfirmedCardsViews -= OnGetStartedCardPositions;
            
            if (_toolTipAreaButton != null)
            {
                UIUtil.RemoveListener(_toolTipAreaButton, OnBattleHandClicked);
            }
        }

        private void OnGetStartedCardPositions(List<CardViewBase> mulliganCards)
        {
            // Positions left over from an earlier mulligan are discarded. One position is queued
            // per confirmed card, in list order.
            _startPositionOfCreatedCards.Clear();
            mulliganCards.ForEach(item => _startPositionOfCreatedCards.Enqueue(item.transform.position));
        }

        private void OnBattleHandClicked()
        {
            _opponentHandTooltip.Show(2f);
        }
        
        public List<CardMiniUI> Cards => _cards;
    }
}
