/*
 * Keeps one FIFO of pending client actions for each of the two players known at construction. Only
 * the head of a queue is active: when an action becomes the head it is started and its reserved
 * time is added to that player's turn. update checks each head and, on timeout, dequeues it, calls
 * onTimeOut and starts the next one. getCurrentAction and isEmpty only read the queues.
 */
using System.Collections.Generic;
using game.battle.timer.pendingActions;

namespace game.battle.timer
{
	class PendingActionsQueue
	{	
		private TimeController _timeController;
		private Battle _battleManager;
		private Dictionary<BattlePlayer, Queue<PendingClientAction>> _clientQueueMap = new Dictionary<BattlePlayer, Queue<PendingClientAction>>();
		
		public PendingActionsQueue(Battle manager)
		{
			// Dictionary.Add throws if Player and Opponent are the same object.
			_clientQueueMap.Add(manager.Player, new Queue<PendingClientAction>());
			_clientQueueMap.Add(manager.Opponent, new Queue<PendingClientAction>());
			_timeController = manager.timeController;
			_battleManager = manager;
		}

		public void addActionForPlayer(PendingClientAction action)
		{
			action.setBattleManager(_battleManager);
			
			// Throws KeyNotFoundException for any player other than the two from construction.
			Queue<PendingClientAction> queue = _clientQueueMap[action.getTargetPlayer()];
			// Only an action that becomes the head starts now; later ones start in
			// jumpToNextAction.
			if (queue.Count == 0)
			{
				action.onStart();
				_timeController.addTimeForPlayerTurn(action.getTargetPlayer(), action.getReservedTime());
			}
			
			queue.Enqueue(action);
		}

		public void update()
		{
			foreach (var queue in _clientQueueMap.Values)
			{
				processQueue(queue);
			}
		}

		public void clear()
		{
			foreach (var queue in _clientQueueMap.Values)
			{
				// Clears without calling onTimeOut or taking back the time already added.
				queue.Clear();
			}
		}

		private void processQueue(Queue<PendingClientAction> queue)
		{
			PendingClientAction action = queue.Count > 0 ? queue.Peek() : null;
			// Because PendingClientAction.getTimeLeft returns 0, a head times out on the first
			// update after it becomes the head.
			if (action != null && action.getTimeLeft() <= 0)
			{
				queue.Dequeue();
				action.onTimeOut();
				
				jumpToNextAction(queue);
			}
		}

		private void removeCurrent(Queue<PendingClientAction> queue)
		{
			PendingClientAction currentAction = queue.Dequeue();
			int clientLeftTime = currentAction.getTimeLeft();
			if (clientLeftTime > 0)
			{
				_timeController.removeTimeFromPlayerTurn(currentAction.getTargetPlayer(), clientLeftTime);
			}
		}

		private void jumpToNextAction(Queue<PendingClientAction> queue)
		{
			PendingClientAction nextAction = queue.Count > 0 ? queue.Peek() : null;
			if (nextAction != null)
			{
				nextAction.onStart();
				_timeController.addTimeForPlayerTurn(nextAction.getTargetPlayer(), nextAction.getReservedTime());
			}
		}

		public PendingClientAction getCurrentAction(BattlePlayer player)
		{
			Queue<PendingClientAction> queue = _clientQueueMap[player];
			return queue.Count > 0 ? queue.Peek() : null;
		}

		public bool isEmpty()
		{
			foreach (var queue in _clientQueueMap.Values)
			{
				if (queue.Count > 0)
				{
					return false;
				}
			}
			return true;
		}
	}
}
