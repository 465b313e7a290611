using System.Globalization;
using com.galmetia.utils.serialization;
using game.battle;
using game.UI;
using game.UI.dialogs;
using UnityEngine;
using Xunit;

namespace GameTests
{
    [Collection("Game")]
    public class BattleTests
    {
        private readonly GameFixture _game;

        public BattleTests(GameFixture game)
        {
            _game = game;
            // Every test starts only after the game's own start has produced a player, waiting up
            // to 10 s of real time.
            Assert.True(_game.StepUntil(() => Game.Instance.player != null, 10));
        }

        /// <summary>
        /// The other player of a ranked battle, sending its requests straight to the server
        /// stand-in.
        /// </summary>
        private class Opponent
        {
            private readonly Server.GameServer _server;
            private readonly string _key;

            public Opponent(Server.GameServer server)
            {
                _server = server;
                var reply = Send("a=dm_gl&psid=-1&tz=0&clv=3232&L=");
                reply.getInt();
                string token = reply.getUTF();
                // The key is the int, a dash, then the token: an int of 42 and a token of "t" give
                // "42-t", and invariant culture keeps the digits free of locale formatting.
                _key = reply.getInt().ToString(CultureInfo.InvariantCulture) + "-" + token;
            }

            /// <summary>
            /// The reply's payload, after its status (which must be 1) and debug flag.
            /// </summary>
            public Pack Send(string request)
            {
                var reply = new Pack(_server.Answer(request));
                Assert.Equal(1, reply.getByte());
                reply.getBoolean();
                return reply;
            }

            public Pack Act(string action)
            {
                return Send("a=" + action + "&uk=" + _key + "&clv=3232");
            }
        }

        [Fact]
        public void ARankedBattleIsFoundPlayedAndWonWhenTheOpponentSurrenders()
        {
            var player = _game.EnterLobby();
            var opponent = new Opponent(_game.Server);
            // While the player is not searching, the opponent's fo reply starts with false.
            Assert.False(opponent.Act("fo&ctr=0").getBoolean());

            _game.Do("click rankedArea");
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<OpponentSearchDialogController>() != null, 5));
            Pack handshake = null;
            // The opponent polls hs each frame until its payload starts with 0, and the assignment
            // keeps that last reply so the room and mulligan fields can be read from it next.
            Assert.True(_game.StepUntil(() => (handshake = opponent.Act("hs&ycsv=0")).getByte() == 0, 10));
            int room = handshake.getInt();
            // These fields go unused but must be read to reach the mulligan type and serial behind
            // them.
            handshake.getUTF();
            handshake.getInt();
            handshake.getInt();
            handshake.getShort();
            int mulliganType = handshake.getInt();
            long mulliganSerial = handshake.getLong();
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<BattleNavigator>() != null, 10));
            opponent.Act("mdc&crd=&rmid=" + room);

            _game.Do("wait 1", "click confirmButton/button", "wait 2.5");
            var battle = Game.Instance.Room.Battle;
            Assert.Equal(room, Game.Instance.Room.id);
            Assert.Equal(6, battle.Player.hand.cardsCount);

            // A round: this player drags a card to the table, the opponent plays one of its own.
            _game.Do("drag miniCardPrefab(Clone) playerDeck", "wait 0.5");
            Assert.NotNull(battle.Player.playedCard);
            // A nonzero mulligan serial is sent as csn in uppercase hex (255 gives csn=FF);
            // otherwise the mulligan type is sent as ty.
            opponent.Act("pc&rnd=1&" + (mulliganSerial != 0 ? "csn=" + mulliganSerial.ToString("X") : "ty=" + mulliganType) + "&rmid=" + room);
            Assert.True(_game.StepUntil(() => battle.Round == 2, 20));
            // Holds when the two hp values sum below 20 or the round had no winner.
            Assert.True(battle.Player.hp + battle.Opponent.hp < 20 || battle.RoundWinner == null);

            opponent.Act("cnc&rnd=1&rmid=" + room);
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<EndBattleDialogController>() != null, 10));
            Assert.True(Game.Instance.Room.Battle.isBattleEnded());
            Assert.Same(Game.Instance.Room.Battle.Player, Game.Instance.Room.Battle.Winner);
        }

        [Fact]
        public void ACanceledSearchClosesItsDialogAndLeavesTheQueue()
        {
            _game.EnterLobby();
            _game.Do("click rankedArea");
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<OpponentSearchDialogController>() != null, 5));

            _game.Do("click cancelButton", "wait 1");
            Assert.Null(Object.FindObjectOfType<OpponentSearchDialogController>());
            var opponent = new Opponent(_game.Server);
            Assert.False(opponent.Act("fo&ctr=0").getBoolean());
            // Four more seconds pass with no battle starting, even though the opponent has sent
            // fo.
            _game.Do("wait 4");
            Assert.Null(Object.FindObjectOfType<BattleNavigator>());
            opponent.Act("cfo");
        }
    }
}
