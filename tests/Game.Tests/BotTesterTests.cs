using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using com.galmetia.app.common;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace GameTests
{
    [Collection("Game")]
    public class BotTesterTests
    {
        private readonly GameFixture _game;

        public BotTesterTests(GameFixture game)
        {
            _game = game;
        }

        [Fact]
        public void TwoBotsRegisterLogInPlayTheirBattleAndAreTallied()
        {
            RunBots(2, log =>
            {
                Assert.True(_game.StepUntil(() => log.Exists(m => m.EndsWith(" 0 left")) || log.Contains("onFail!!!"), 120));
                Assert.DoesNotContain("onFail!!!", log);
                Assert.Equal(2, log.Count(m => m.StartsWith("BATTLE ENDED SUCCESSFULLY")));
                // The last tally: WIN, LOSE and DRAW of the two finished bots.
                var tallies = log.FindAll(m => Regex.IsMatch(m, "^(WIN|LOSE|DRAW)=[0-9]+$"));
                var tally = tallies.GetRange(tallies.Count - 3, 3);
                Assert.Equal(new[] { "WIN", "LOSE", "DRAW" }, tally.Select(m => m.Split('=')[0]));
                Assert.Equal(2, tally.Sum(m => int.Parse(m.Split('=')[1])));
            });
        }

        [Fact]
        public void ABotWhoseRegistrationIsNotAcceptedFailsAndIsRemoved()
        {
            // The server answers the registration with result 1 instead of 2 (a registered user).
            var actions = GameFixture.Field<Dictionary<string, System.Func<Server.GameServer.Request, com.galmetia.utils.serialization.Pack>>>(_game.Server, "_actions");
            var register = actions["dm_rdist"];
            actions["dm_rdist"] = request => new com.galmetia.utils.serialization.Pack().putInt(1);
            try
            {
                RunBots(1, log =>
                {
                    Assert.True(_game.StepUntil(() => log.Contains("delted 1 environments, 0 left"), 10));
                    Assert.Contains("onFail!!!", log);
                });
            }
            finally
            {
                actions["dm_rdist"] = register;
            }
        }

        /// <summary>
        /// The bot tester's root as the bot tester scene holds it, with that many bots; the check
        /// reads the log while they run.
        /// </summary>
        private void RunBots(int count, System.Action<List<string>> check)
        {
            // A touch, so that the game's own reconnect dialog (after 120 s without input) stays shut.
            _game.Do("tap");
            var log = new List<string>();
            Application.LogCallback collect = (message, stackTrace, type) => log.Add(message);
            Application.logMessageReceived += collect;
            var root = Authoring.Create("BotTester");
            Authoring.Set(root.AddComponent<botTester.TMain>(), "_environmentsCount", count);
            root.SetActive(true);
            try
            {
                check(log);
            }
            finally
            {
                Application.logMessageReceived -= collect;
                Object.Destroy(root);
                App.instance().showErrors = true;
            }
        }
    }
}
