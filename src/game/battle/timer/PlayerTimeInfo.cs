/*
 * Holds one player's turn-time budget in milliseconds, starting at 0. TimeController sets it each
 * round and adds or subtracts with no clamping, so it can go negative.
 */
namespace game.battle.timer
{
    class PlayerTimeInfo
    {
        private int _timeForTurn = 0;

        public PlayerTimeInfo()
        {
        }

        public int getTimeForTurn()
        {
            return _timeForTurn;
        }

        public void setTimeForTurn(int timeForTurn)
        {
            _timeForTurn = timeForTurn;
        }

        public void increaseTimeForTurn(int timeToAdd)
        {
            _timeForTurn += timeToAdd;
        }

        public void decreaseTimeForTurn(int timeToDecrease)
        {
            _timeForTurn -= timeToDecrease;
        }
    }
}
