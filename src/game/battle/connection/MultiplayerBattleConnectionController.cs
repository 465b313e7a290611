/*
 * Drives online matchmaking. findOpponent sends a search request, and tick, when called
 * repeatedly, resends either the search or a handshake once more than three seconds have passed
 * since the last request, depending on the stored status. Server callbacks update that status and
 * forward codes to the listener. onBattleStarted hands the match data to the battle request
 * handler and closes the controller, after which battle start and handshake callbacks are ignored.
 */
namespace game.battle.connection
{
	using actions;
	using card;
	using com.quarevex;
	using player;
	using System.Collections.Generic;

	public class MultiplayerBattleConnectionController : IBattleConnectionController
	{
		private IBattleConnectionListener _listener;
		private bool _isClosed;
		private const int SEARCH_CALL_DELAY_MS = 3 * 1000;	// 3 sec
		private int _connectionStatus;
		
		private int _lastSearchTime = -1;
		/// <summary>
		/// Sent with every search request, and raised by one after each search that finds no
		/// opponent.
		/// </summary>
		private int _connectionTryNumber = 1;
		
		public MultiplayerBattleConnectionController(IBattleConnectionListener listener)
		{
			_listener = listener;
			Game.Instance.battleRequestHandler.switchToMultiplayer();
		}
		
		public void findOpponent()
		{
			ActionFactory.findOpponentAction.performFindOpponent(this, _connectionTryNumber);
			_lastSearchTime = VGSystem.getTimer();
			_listener.onStatus(BattleConnectionStatus.SEARCHING_OPPONENT);
		}

		private void performHandshake()
		{
			ActionFactory.handshakeAction.perform(this);
			_lastSearchTime = VGSystem.getTimer();
		}
		
		public void onBattleStarted(int roomId, string opponentName, int determinant, List<RENVARELCard> cards, List<RENVARELCard> mulligan, int timeFromStart = 0)
		{
			if (!_isClosed)
			{
				Game.Instance.battleRequestHandler.onMatchStarted(roomId, opponentName, determinant, cards, mulligan, timeFromStart);
				_listener.onStatus(BattleConnectionStatus.ROOM_CREATED);
				close();
			}
		}
		
		/// <summary>
		/// A found opponent moves the status to WAITING_OPPONENT, so the next due tick sends a
		/// handshake instead of another search.
		/// </summary>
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
			
			_listener.onStatus(_connectionStatus);
		}
		
		public void onHandshakeStatus(int status)
		{
			if (_isClosed)
			{
				return;
			}
			
			// Only the two codes that steer tick are stored. Any other code reaches the listener
			// without changing what tick sends.
			switch (status)
			{
				case BattleConnectionStatus.RETURNING_TO_SEARCH_OPPONENT:
					_connectionStatus = BattleConnectionStatus.RETURNING_TO_SEARCH_OPPONENT;
					break;
				case BattleConnectionStatus.WAITING_OPPONENT:
					_connectionStatus = BattleConnectionStatus.WAITING_OPPONENT;
					break;
			}
			
			_listener.onStatus(status);
		}
		
		public void tick()
		{
			// _connectionStatus starts at 0, which is SEARCHING_OPPONENT, so searches repeat until
			// a callback changes it. Other statuses send nothing.
			if (VGSystem.getTimer() - _lastSearchTime > SEARCH_CALL_DELAY_MS)
			{
				if (_connectionStatus == BattleConnectionStatus.SEARCHING_OPPONENT ||
					_connectionStatus == BattleConnectionStatus.RETURNING_TO_SEARCH_OPPONENT)
				{
					findOpponent();
				}
				else if (_connectionStatus == BattleConnectionStatus.WAITING_OPPONENT)
				{
					performHandshake();
				}
			}
		}
		
		public void onError()
		{
			_listener.onStatus(BattleConnectionStatus.ERROR_OCCURRED);
		}
		
		private void close()
		{
			_isClosed = true;
		}

		public void onSearchCanceled()
		{
			ActionFactory.cancelFindOpponentAction.performCancel();
			close();
		}
		
		public RENVARELPlayer getPlayer()
		{
			return Game.Instance.player;
		}
	}
}
