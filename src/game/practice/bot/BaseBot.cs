using game.battle.mode;
using game.player;

namespace game.practice.bot
{
    /// <summary>
    /// The opponent of a battle played on this device, ticked by its mode.
    /// </summary>
    public class BaseBot
    {
        protected BattlePlayerMode _mode;

        public BaseBot(BattlePlayerMode mode)
        {
            _mode = mode;
        }

        public RENVARELPlayer player
        {
            get { return null; }
        }

        public virtual void tick()
        {
        }
    }
}
