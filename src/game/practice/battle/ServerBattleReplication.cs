using game.battle.mode;
using game.card;
using game.practice.bot;

namespace game.practice.battle
{
    /// <summary>
    /// The server's battle, played on this device.
    /// </summary>
    public class ServerBattleReplication
    {
        public void initMatch(SBaseBattlePlayer self, SBaseBattlePlayer opponent)
        {
        }

        public void initTutorialMatch(SBaseBattlePlayer self, SBaseBattlePlayer opponent)
        {
        }

        public void startMatch(IBattleResponseReceiver receiver, BaseBot bot)
        {
        }

        public void checkBattleStatus(IBattleResponseReceiver receiver)
        {
        }

        public void playCard(IBattleResponseReceiver receiver, RENVARELCard card)
        {
        }

        public void concedeAction(IBattleResponseReceiver receiver)
        {
        }
    }
}
