using game.battle.mode;

namespace game.practice.bot
{
    /// <summary>
    /// The practice opponent.
    /// </summary>
    public class PracticeBot : BaseBot
    {
        public PracticeBot(BattlePlayerMode mode) : base(mode)
        {
        }
    }
}
