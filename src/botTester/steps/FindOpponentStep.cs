/*
 * Finds a match and turns the server's battle start into a local battle model. onStart sends the
 * first search, and the find and handshake actions report back through the
 * IBattleConnectionController callbacks, which record a connection status. Each tick, once
 * SEARCH_CALL_DELAY_MS has passed since the last request, a searching status repeats the search
 * and a waiting status sends a handshake. When the battle starts, onMatchStarted builds the room,
 * both BattlePlayers and a TBattleManager on the environment, and only then is the step marked
 * complete.
 */
using System.Collections.Generic;
using core.online;
using game.actions.findMatch;
using com.quarevex;
using game.card;
using game.battle;
using botTester.steps.stepBase;
using game.battle.connection;
using game.player;
using botTester.battle;

namespace botTester.steps
{
    public class FindOpponentStep : BotStep, IBattleConnectionController
    {
		const int FIND_OPPONENT_MAX_TIME = 20000;
        const int SEARCH_CALL_DELAY_MS = 3 * VGSystem.MILLISECONDS_IN_SECOND;

        int _connectionStatus;
        int _lastSearchTime = -1;
        /// <summary>
        /// Passed with each search and raised by one after every search that finds no opponent.
        /// </summary>
        int _connectionTryNumber = 1;
        FindOpponentAction _findAction = new FindOpponentAction();
        HandshakeAction _handshakeAction = new HandshakeAction();

		public FindOpponentStep () : base ()
		{
		}

        public override void onStart()
        {
			// Uses 20000 ms instead of the base default of 10000.
			_maxStepTime = FIND_OPPONENT_MAX_TIME;
            findOpponent();
        }

        //************************************************************
        // findOpponent
        // try to find opponent somwehere from the https!
        //************************************************************
        public void findOpponent()
        {
            _findAction.performFindOpponent(this, _connectionTryNumber);

            _lastSearchTime = VGSystem.getTimer();
        }

        //************************************************************
        // performHandshake!
        //************************************************************
        private void performHandshake()
        {
            _handshakeAction.perform(this);
            _lastSearchTime = VGSystem.getTimer();
        }

        #region IBattleConnectionController implementation

        public void onBattleStarted(int roomId, string opponentName, int determinant, List<RENVARELCard> cards, List<RENVARELCard> mulligan, int timeFromStart = 0)
        {
			// The room has to exist before completion, because the following steps read
			// _environment.room.
			onMatchStarted(roomId, opponentName, determinant, cards, mulligan, timeFromStart);
			UnityEngine.Debug.Log("BattleStarted:" + roomId + "with :" + opponentName);
			_complete = true;
        }

        public void onCompleteFindOpponent(bool isOpponentFound)
        {
            if (isOpponentFound)
            {
                _connectionStatus = BattleConnectionStatus.WAITING_OPPONENT;
            }
            else
            {
                _connectionStatus = BattleConnectionStatus.SEARCHING_OPPONENT;
                _connectionTryNumber++;
            }
        }

        public void onHandshakeStatus(int status)
        {
            switch (status)
            {
                    //both of players are waiting for handshake
                case BattleConnectionStatus.RETURNING_TO_SEARCH_OPPONENT:
                    _connectionStatus = BattleConnectionStatus.RETURNING_TO_SEARCH_OPPONENT;
                    break;
                    //opponent sent his hand shake too!
                case BattleConnectionStatus.WAITING_OPPONENT:
                    _connectionStatus = BattleConnectionStatus.WAITING_OPPONENT;
                    break;
            }
        }

        public void onError()
        {
            _environment.onFail();
        }

        public RENVARELPlayer getPlayer()
        {
            return _environment.player;
        }

        #endregion

		public override void tick ()
		{
			base.tick ();
			// If the last request went out at time T, nothing is sent again until a tick where the
			// timer exceeds T plus SEARCH_CALL_DELAY_MS. Any status other than the three handled
			// here sends nothing.
			if(VGSystem.getTimer() - _lastSearchTime > SEARCH_CALL_DELAY_MS)
			{
				if(_connectionStatus == BattleConnectionStatus.SEARCHING_OPPONENT || 
					_connectionStatus == BattleConnectionStatus.RETURNING_TO_SEARCH_OPPONENT)
				{
					findOpponent();
				}
				else if(_connectionStatus == BattleConnectionStatus.WAITING_OPPONENT)
				{
					performHandshake();
				}
			}
		}

		private void onMatchStarted(int roomId, string opponentName, int determinant, List<RENVARELCard> cards, List<RENVARELCard> mulligan, int timeFromStart = 0)
		{
			
			// The bot's hand is filled with the exact cards the server dealt. The offered mulligan
			// cards go to a separate mulliganHand, which MulliganStep reads later.
			BattlePlayer battlePlayer = new BattlePlayer();
			foreach(RENVARELCard card in cards)
			{
				battlePlayer.drawCard(card);	
			}
			battlePlayer.mulliganHand.AddCards(mulligan);
			
			battlePlayer.player = _environment.player;
			// The opponent gets a new Player that carries only the name, and its hand is filled by
			// HAND_CARDS_ON_START parameterless draws, since no opponent cards are passed in.
			core.common.player.Player playerOpponent = new core.common.player.Player();
			playerOpponent.username = opponentName;
			BattlePlayer battleOpponent = new BattlePlayer();
			for (int i = 0; i < BattlePlayer.HAND_CARDS_ON_START; i++)
			{
				battleOpponent.drawCard();	
			}
			battleOpponent.player = playerOpponent;
			
			Room room = new Room();
			room.id = roomId;
			_environment.room = room;
			
			TBattleManager battle = new TBattleManager(_environment, battlePlayer, battleOpponent);
			room.Battle = battle;
			battle.Determinant = determinant;
			
			// At a timer of 50000 with timeFromStart 2000, the round start is given as 48000; with
			// the default 0 it is the current timer.
			int battleTime = VGSystem.getTimer() - timeFromStart;

			battle.timeController.onRoundStart(battleTime);
			
			room.battlePlayer = battlePlayer;
			room.battleOpponent = battleOpponent;
		}
    }
}
