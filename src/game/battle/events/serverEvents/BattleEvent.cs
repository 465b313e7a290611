/*
 * Server battle events. BattleEvents holds the type ids, and each BattleEvent subclass reads its
 * payload from a Pack in deserialize and acts in perform.
 */
namespace game.battle.events.serverEvents
{
	using card;
	using queuedEvents;
	using serverEvents.battleEnd;
	using UnityEngine;	
	using com.galmetia.utils.serialization;
	
	public class BattleEvents
	{
		public const int DRAW_CARD = 1;
		public const int ROUND_END = 2;
		public const int ROUND_START = 3;
		public const int OPPONENT_PLAYED_CARD = 4;
		public const int SHOW_OPPONENT_CARD = 5;
		public const int OPPONENT_SURRENDERED = 6;
		public const int NEW_CHEST = 7;
		public const int DISCARD_CARDS_TIME_OUT = 8;
		public const int CRITICAL_TIME_OUT = 9;
		public const int CARD_GET_BONUS_DETERMINANT = 10;
		public const int START_CRITICAL_TIMER = 11;
		public const int BATTLE_ENDED_WITH_ERROR = 12;
		public const int RATING_UPDATE = 13;
		public const int SHOW_EMOTION_VIDEO = 14;

		public const int SINGLE_BATTLE_END = 100500;
	}
	
	/// <summary>
	/// Subclasses set _type in their constructors. The navigator must be assigned before perform,
	/// because perform bodies call it.
	/// </summary>
	public abstract class BattleEvent
	{
		protected int _type;
		protected BattleNavigator _battleNavigator;
		
		protected BattleEvent()
		{
		}
		
		public abstract void deserialize(Pack pack);
		
		public abstract void perform();

		public BattleNavigator battleNavigator
		{
			set { _battleNavigator = value; }
		}
		
		public int type
		{
			get { return _type; }
		}
	}
}
