/*
 * Sends the battle handshake with the client's channel-stats version and reads a status byte from
 * the reply. When the status equals HandshakeResult.ROOM_CREATED, the player's PvP battle count
 * goes up and is tracked, and startMatch reads the battle setup from the rest of the pack and
 * hands it to the controller. Any other status is forwarded to the controller as is. Failures call
 * the controller's onError before the base PlayerAction handling.
 */
using System.Collections.Generic;
using game.actions.player;
using game.battle.connection;
using game.card;
using game.data;
using game.player;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;

namespace game.actions.findMatch
{
    public class HandshakeAction : PlayerAction
    {
        IBattleConnectionController _controller;

        public HandshakeAction() {}

        /// <summary>
        /// This method is named perform like the inherited one but takes a controller. The request
        /// is sent through base.perform, which adds the user key and client version.
        /// </summary>
        public void perform(IBattleConnectionController controller)
        {
            _controller = controller;
            _player = controller.getPlayer();
            RequestParameterList parameters = new RequestParameterList();
            parameters.push("a");
            parameters.push(RENVARELActions.HANDSHAKE);
            parameters.push("ycsv");
            parameters.pushInt(RENVARELEngineCOP.instance.getChannelStatsCurrentVersion());
            base.perform(parameters);
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            sbyte handshakeStatus = pack.getByte();
            if (handshakeStatus == HandshakeResult.ROOM_CREATED)
            {
                RENVARELPlayer player = (RENVARELPlayer)_player;
                // The count rises only for a created room, so retry and waiting statuses are not
                // counted as battles.
                player.PvpBattleAmount++;
                RENVARELAnalyticsTracker.Instance.BattleSequenceTracker(player.PvpBattleAmount);
                startMatch(pack);
            }
            else
            {
                _controller.onHandshakeStatus(handshakeStatus);
            }
        }

        protected override int onFail(int status, RequestParameterList parameters, Pack pack)
        {
            _controller.onError();
            return base.onFail(status, parameters, pack);
        }

        /// <summary>
        /// Reads fields in the order the server writes them: battle id, opponent name, an int
        /// determinant, the stats block, the mulligan cards, the hand cards and the elapsed time.
        /// Reading them in any other order would shift every later field.
        /// </summary>
        private void startMatch(Pack pack)
        {
            int battleId = pack.getInt();
            string opponentName = pack.getUTF();
            int determinant = pack.getInt();
            RENVARELEngineCOP.instance.readStats(pack);

            short mulliganCardsAmount = pack.getShort();
            // Each card list is preceded by a short count; a count of zero gives an empty list.
            List<RENVARELCard> mulliganCards = new List<RENVARELCard>(mulliganCardsAmount);
            for (int i = 0; i < mulliganCardsAmount; i++)
            {
                RENVARELCard card = new RENVARELCard();
                card.deserialize(pack);
                mulliganCards.Add(card);
            }

            short handCardsAmount = pack.getShort();
            List<RENVARELCard> handCards = new List<RENVARELCard>(handCardsAmount);
            for (int i = 0; i < handCardsAmount; i++)
            {
                RENVARELCard card = new RENVARELCard();
                card.deserialize(pack);
                handCards.Add(card);
            }

            int timeFromStart = pack.getInt();
            // The hand is passed before the mulligan cards, matching the order onBattleStarted takes
            // them.
            _controller.onBattleStarted(battleId, opponentName, determinant, handCards, mulliganCards, timeFromStart);
        }
    }
}
