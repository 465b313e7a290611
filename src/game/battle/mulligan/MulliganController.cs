/*
 * Runs the mulligan step on top of the generic drop-cards UI. show gives every player
 * MULLIGAN_TIMEOUT plus SHOW_RESULT_TIME of extra turn time and shows the mulligan hand, and
 * confirm sends the chosen cards through the mulligan action, whose answer arrives in
 * onCompleteMulligan. tick runs the clock: after a result it waits SHOW_RESULT_TIME, and with no
 * result it forces a timed-out one after MULLIGAN_TIMEOUT; either way it then sets canBeClosed.
 * close moves the remaining mulligan cards into the player's hand and empties the mulligan hand.
 */
using System;
using System.Collections.Generic;
using com.quarevex;
using game.actions;
using game.actions.battle;
using game.battle.ui.cards;
using game.battle.ui.dropCards;
using game.card;
using game.utils;
using UnityEngine;

namespace game.battle.mulligan
{
    public class MulliganController : DropCardsController, IMulliganController
    {
        /// <summary>
        /// Raised through ActionUtils.SafeRaise with the shown card views, both in show and when a
        /// result is handled.
        /// </summary>
        public static event Action<List<CardViewBase>> MulliganConfirmedCardsViews;
        
        /// <summary>
        /// Milliseconds, compared against VGSystem.getTimer differences in tick.
        /// </summary>
        public const int MULLIGAN_TIMEOUT = 15000;
        public const int SHOW_RESULT_TIME = 1700;
        private BattlePlayer _player;
        private BattleNavigator _navigator;
        private bool _canBeClosed;
        private bool _swapPerformed;

        private int _swapTime;
        private int _startTime;

        public MulliganController(BattleNavigator navigator) : base(navigator.dropCardsView) 
        {
            _player = navigator.Battle.Player;
            // The drop limit is the mulligan hand size at construction, so any number of offered
            // cards, up to all of them, may be picked.
            _cardsToDropMaxCount = _player.mulliganHand.getCardsCount();
            _navigator = navigator;
        }

        public override void onConfirmClicked()
        {
            // Confirm is disabled before the request goes out.
            _view.DisableConfirm();
            ActionFactory.mulliganDropCardsAction.performMulliganDropCards(this, Game.Instance.battleRequestHandler);
        }
        
        public void onCompleteMulligan(int result)
        {
            // Only the first result counts: a late reply after a timeout, or a timeout after a
            // reply, is ignored.
            if(_swapPerformed) return;
            
            switch (result)
            {
                case BattleResponseCode.NONE:
                    // On NONE the view is redrawn from the current mulligan hand.
                    _view.UpdateCards(_player.mulliganHand.getCards());
                    NotifyAboutConfirmedCardsUI();
                    break;
                // 1 is the value tick passes on timeout. Other codes match no case but are still
                // marked as handled below.
                case 1:
                    NotifyAboutConfirmedCardsUI();
                    _view.Close();
                    _view.SetNoCardsText("Mulligan timedOut");
                    _view.DisableConfirm();
                    break;
            }

            _swapPerformed = true;
            // Starts the SHOW_RESULT_TIME wait checked in tick.
            _swapTime = VGSystem.getTimer();
        }

        private void NotifyAboutConfirmedCardsUI()
        {
            ActionUtils.SafeRaise(MulliganConfirmedCardsViews, _view.GetCurrentCardsViews());
        }

        public override void onCardClicked(RENVARELCard card)
        {
            // Card picks stop once a result has been handled.
            if (_swapPerformed == false)
            {
                base.onCardClicked(card);
            }
        }

        public override void show()
        {
            _startTime = VGSystem.getTimer();
           // Adds 16700 ms to every player's turn, the full span tick can wait before closing.
           _navigator.Battle.timeController.addTimeToAllPlayers(MULLIGAN_TIMEOUT + SHOW_RESULT_TIME);
            _navigator.updateTimer();
           
            _view.UpdateCards(_player.mulliganHand.getCards());
            NotifyAboutConfirmedCardsUI();
            
            base.show();
        }

        public override void close()
        {
            base.close();

            // Kept cards enter the real hand only here, after the view has closed.
            foreach (var card in _player.mulliganHand.getCards())
            {
                _player.drawCard(card);
            }
            _player.mulliganHand.clear();
            
            _navigator.updatePlayerCardsUI();
        }
        
        public void tick()
        {
            if (_canBeClosed) return;
            int timeNow = VGSystem.getTimer();
            
            // With the start at 0 and a reply at 5000, the controller becomes closable after 6700.
            // With no reply, onCompleteMulligan(1) runs at 15001 and sets _swapTime, and it
            // becomes closable after 16701.
            if (_swapPerformed)
            {
                if (timeNow - _swapTime > SHOW_RESULT_TIME)
                {
                    _canBeClosed = true;
                }
                return;
            }
            
            if (timeNow - _startTime > MULLIGAN_TIMEOUT + SHOW_RESULT_TIME)
            {
                _canBeClosed = true;
            } else if (timeNow - _startTime > MULLIGAN_TIMEOUT)
            {
                onCompleteMulligan(1);
            }
        }

        public List<RENVARELCard> getCardsToDrop()
        {
            // Returns the base class's list itself.
            return _cardsToDrop;
        }

        public bool canBeClosed
        {
            get => _canBeClosed;
        }
    }
}
