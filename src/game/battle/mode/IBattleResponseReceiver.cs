using System.Collections.Generic;
using game.battle.events.serverEvents;
using game.card;
using game.player;

namespace game.battle.mode
{
    /// <summary>
    /// Receives the replies of the battle actions: the match start, the battle's events and its
    /// errors.
    /// </summary>
    public interface IBattleResponseReceiver
    {
        RENVARELPlayer player { get; }
        Room room { get; }
        void onMatchStarted(int roomId, string opponentName, int determinant, List<RENVARELCard> cards, List<RENVARELCard> mulligan, int timeFromStart);
        void onCompleteCheckBattleStatus(List<BattleEvent> events);
        void onEndedWithError(int errorCode);
        void onErrorClosed();
    }
}
