/*
 * Starts a battle round when its turn in the queue comes. It hides both youtuber sprites, then
 * calls startNewRound with the determinant and the round's start on the VGSystem timer, and ends
 * on the next tick.
 */
namespace game.battle.events.queuedEvents
{
	public class RoundStartQueuedEvent : QueuedBattleEvent
	{
		private int _roundDeterminant;
		private int _roundStartTime;
		private bool _isFirstRound;

		/// <summary>
		/// Leaves _isFirstRound false.
		/// </summary>
		public RoundStartQueuedEvent(int nextDeterminant, int startTime)
		{
			_roundDeterminant = nextDeterminant;
			_roundStartTime = startTime;
		}

		public RoundStartQueuedEvent(bool isFirstRound ,int nextDeterminant, int startTime)
		{
			_roundDeterminant = nextDeterminant;
			_roundStartTime = startTime;
			_isFirstRound = isFirstRound;
		}

		public override void onStart()
		{
			_battleDeck.hideOpponentYoutuberSprite();
			_battleDeck.hidePlayerYoutuberSprite();
			_navigator.startNewRound(_isFirstRound, _roundDeterminant, _roundStartTime);
		}

		public override bool checkEndCondition()
		{
			return true;
		}
	}
}
