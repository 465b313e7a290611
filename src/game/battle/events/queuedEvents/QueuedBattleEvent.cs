/*
 * Base for events the performer runs one at a time. init sets the navigator and its deck, then
 * onStart runs, tick repeats until checkEndCondition is true, and onEnd runs last.
 */
namespace game.battle.events.queuedEvents
{
	public abstract class QueuedBattleEvent
	{
		protected BattleNavigator _navigator;
		protected BattleDeckController _battleDeck;

		public QueuedBattleEvent()
		{
		}

		public virtual void init(BattleNavigator navigator)
		{
			_navigator = navigator;
			_battleDeck = navigator.BattleDeck;
		}
		
		public virtual void onStart()
		{			
		}
		
		public virtual void onEnd()
		{
		}

		public virtual void tick()
		{
		}
		
		public abstract bool checkEndCondition();
	}
}
