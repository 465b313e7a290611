using game.player;
using game.tutorial.battle;

namespace game.practice.battle
{
    /// <summary>
    /// Makes the two sides of a battle played on this device.
    /// </summary>
    public class SBattlePlayerFactory
    {
        public SBaseBattlePlayer initSelfPracticeBP(RENVARELPlayer player)
        {
            return null;
        }

        public SBaseBattlePlayer initOpponentPracticeBP(RENVARELPlayer bot)
        {
            return null;
        }

        public SBaseBattlePlayer initSelfTutorialBP(RENVARELPlayer player)
        {
            return null;
        }

        public SBaseBattlePlayer initOpponentTutorialBP(RENVARELPlayer bot)
        {
            return new TutBotBattlePlayer(bot);
        }
    }
}
