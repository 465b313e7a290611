/*
 * Base for actions a player still owes. It stores the target player, a reserved time in
 * milliseconds and a type code, and PendingActionsQueue hands it the Battle when the action is
 * queued. Its hooks are empty virtuals for subclasses.
 */
namespace game.battle.timer.pendingActions
{
	public abstract class PendingClientAction
	{
		private int _type = -1;
		private int _reservedTime;
		private long _startTime;
		
		protected BattlePlayer _targetPlayer;
		protected Battle _battleManager;

		public PendingClientAction(BattlePlayer targetPlayer, int reservedTime, int actionType)
		{
			_targetPlayer = targetPlayer;
			_reservedTime = reservedTime;
			_type = actionType;
		}

		public int getTimeLeft()
		{
			// Non-virtual, so every subclass reports 0 and PendingActionsQueue times each head out
			// on its next update.
			return 0; //in this type of action - doesn't show time for client
		}

		public virtual void onStart()
		{
			
		}
        
		public virtual void onTimeOut()
		{
            
		}

		public virtual void onReceivedActionFromClient()
		{

		}

		public BattlePlayer getTargetPlayer()
		{
			return _targetPlayer;
		}

		public void setTargetPlayer(BattlePlayer targetPlayer)
		{
			_targetPlayer = targetPlayer;
		}

		public int getType()
		{
			return _type;
		}

		public int getReservedTime()
		{
			return _reservedTime;
		}

		public void setBattleManager(Battle battleManager)
		{
			_battleManager = battleManager;
		}
	}
}
