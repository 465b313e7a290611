/*
 * Maps a server event type id to a new, empty BattleEvent of the matching class, ready to be
 * deserialized and performed.
 */
namespace game.battle.events.serverEvents
{
	using card;
	using queuedEvents;
	using serverEvents.battleEnd;
	using UnityEngine;

	public class BattleEventFactory
	{
		/// <summary>
		/// Each call builds a fresh instance, so events share no state. Every BattleEvents constant
		/// has a case here, and a new event type needs both a constant and a case. Unknown ids are
		/// logged and return null, so callers must check for null before deserializing.
		/// </summary>
		public static BattleEvent getBattleEventByType(int eventType)
		{
			switch (eventType)
			{
				case BattleEvents.DRAW_CARD:
					return new DrawCardBattleEvent();
				case BattleEvents.OPPONENT_PLAYED_CARD:
					return new OpponentPlayedCardEvent();
				case BattleEvents.ROUND_END:
					return new roundEnd.RoundEndEvent();
				case BattleEvents.ROUND_START:
					return new RoundStartEvent();
				case BattleEvents.SHOW_OPPONENT_CARD:
					return new roundEnd.ShowOpponentCardEvent();
				case BattleEvents.OPPONENT_SURRENDERED:
					return new OpponentSurrenderEvent();
				case BattleEvents.NEW_CHEST:
					return new battleEnd.NewChestEvent();
				case BattleEvents.DISCARD_CARDS_TIME_OUT:
					return new DiscardCardTimeOutEvent();
				case BattleEvents.CRITICAL_TIME_OUT:
					return new CriticalTimeOutEvent();
				case BattleEvents.START_CRITICAL_TIMER:
					return new StartCriticalTimerEvent();
				case BattleEvents.BATTLE_ENDED_WITH_ERROR:
					return new BattleEndedWithError();
				case BattleEvents.RATING_UPDATE:
					return new battleEnd.RatingUpdateEvent();
				case BattleEvents.CARD_GET_BONUS_DETERMINANT:
					return new RandomCardGetsBonusDeterminantEvent();
				case BattleEvents.SHOW_EMOTION_VIDEO:
					return new roundEnd.ShowEmotionVideoEvent();
				case BattleEvents.SINGLE_BATTLE_END:
					return new battleEnd.SingleBattleEndEvent();
				default:
					Debug.Log($"unknown event wtf? eventId={eventType}");
					return null;
			}
		}
	}
}
