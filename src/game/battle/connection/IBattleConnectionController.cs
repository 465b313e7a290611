using System.Collections.Generic;
using game.card;
using game.player;

namespace game.battle.connection
{
    /// <summary>
    /// Told how the opponent search and the handshake go.
    /// </summary>
    public interface IBattleConnectionController
    {
        RENVARELPlayer getPlayer();
        void onCompleteFindOpponent(bool isOpponentFound);
        void onHandshakeStatus(int status);
        void onError();
        void onBattleStarted(int roomId, string opponentName, int determinant, List<RENVARELCard> cards, List<RENVARELCard> mulligan, int timeFromStart = 0);
    }
}
