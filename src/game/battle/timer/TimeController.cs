/*
 * Tracks the round clock. Each player has a turn-time budget, and the round time left is the
 * largest budget minus the time elapsed since the round started. onRoundStart resets every budget
 * to TURN_TIME, while the other methods add to or remove from one budget or all of them, for
 * example for pending actions or the mulligan.
 */
using System.Collections.Generic;
using com.quarevex;

namespace game.battle.timer
{
    class TimeController
    {
        private Dictionary<BattlePlayer, PlayerTimeInfo> _playersTime = new Dictionary<BattlePlayer, PlayerTimeInfo>();

        private int _roundStartTime;
        private const int TURN_TIME = 42500;
        private const int CRITICAL_TIME = 30000;

        private const bool DEBUG_OUT_TIME = false;

        public TimeController(Battle battleManager)
        {

            // Only these two players get entries; any other key throws in addTimeForPlayerTurn and
            // removeTimeFromPlayerTurn.
            _playersTime[battleManager.Player] = new PlayerTimeInfo();
            _playersTime[battleManager.Opponent] = new PlayerTimeInfo();
        }

        private void debug()
        {
        }

        public void onRoundStart(int roundStartTime)
        {
            _roundStartTime = roundStartTime;
            foreach (PlayerTimeInfo timeInfo in _playersTime.Values)
            {
                timeInfo.setTimeForTurn(TURN_TIME);
            }

            debug();
        }

        public void addTimeForPlayerTurn(BattlePlayer player, int timeForAction)
        {
            _playersTime[player].increaseTimeForTurn(timeForAction);

            debug();
        }

        public void addTimeToAllPlayers(int time)
        {
            foreach (PlayerTimeInfo timeInfo in _playersTime.Values)
            {
                timeInfo.increaseTimeForTurn(time);
            }

            debug();
        }

        public void removeTimeFromPlayerTurn(BattlePlayer player, int timeToRemove)
        {
            _playersTime[player].decreaseTimeForTurn(timeToRemove);
            debug();
        }

        public bool isRoundTimedOut()
        {
            // Exactly zero time left still counts as not timed out.
            return getRoundTimeLeft() < 0;
        }

        public int getRoundTimeLeft()
        {
            // -1 is only a starting value; it is replaced unless every budget is below -1.
            int maxTimeForTurn = -1;
            int timeFromGameStart = VGSystem.getTimer();

            foreach (PlayerTimeInfo timeInfo in _playersTime.Values)
            {
                if (timeInfo.getTimeForTurn() > maxTimeForTurn)
                {
                    maxTimeForTurn = timeInfo.getTimeForTurn();
                }
            }

            // With budgets of 42500 and 58500, the round started at 100000 and the timer now at
            // 130000: 58500 - 30000 = 28500 left.
            return maxTimeForTurn - (timeFromGameStart - _roundStartTime);
        }

        public void startCriticalTime()
        {
            addTimeToAllPlayers(CRITICAL_TIME);
        }
    }
}
