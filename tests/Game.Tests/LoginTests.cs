using game.UI;
using core.online.auth.key;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace GameTests
{
    [Collection("Game")]
    public class LoginTests
    {
        private readonly GameFixture _game;

        public LoginTests(GameFixture game)
        {
            _game = game;
            Assert.True(_game.StepUntil(() => Game.Instance.player != null, 10));
        }

        private game.player.RENVARELPlayer LoginAgain()
        {
            var before = Game.Instance.player;
            Game.Instance.login();
            Assert.True(_game.StepUntil(() => Game.Instance.player != before, 10));
            return Game.Instance.player;
        }

        [Fact]
        public void AGuestIsRegisteredAtFirstStartAndLogsInWithItsStoredKeyAfter()
        {
            string key = UserKeyManager.getInstance().getUserKey("");
            Assert.NotEqual("", key);
            int accounts = _game.Server.AccountCount;

            var player = LoginAgain();

            Assert.Equal(accounts, _game.Server.AccountCount);
            Assert.EndsWith(key.Substring(key.LastIndexOf('-')), player.key);
            Assert.False(player.isTutorialFinished);
            Assert.Single(player.decks);
            Assert.Equal(20, player.currentDeck.Cards.Count);
        }

        [Fact]
        public void AStoredKeyTheServerDoesNotKnowIsRegisteredAgain()
        {
            UserKeyManager.getInstance().save("5-unknowntoken", "");
            int accounts = _game.Server.AccountCount;

            var player = LoginAgain();

            Assert.Equal(accounts + 1, _game.Server.AccountCount);
            Assert.EndsWith("-unknowntoken", player.key);
        }

        [Fact]
        public void ALostServerShowsTheConnectionErrorAndItsRetrySendsAgain()
        {
            var before = Game.Instance.player;
            _game.Server.Stop();
            Game.Instance.login();
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<ErrorDialogController>() != null, 10));

            _game.Server.Start();
            InputDriver.Click(GameFixture.Field<UnityEngine.UI.Button>(Object.FindObjectOfType<ErrorDialogController>(), "_button").gameObject);

            Assert.True(_game.StepUntil(() => Game.Instance.player != before, 10));
            Assert.Null(Object.FindObjectOfType<ErrorDialogController>());
        }
    }
}
