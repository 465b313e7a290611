/*
 * Checks the start-up login against _game.Server. It covers reusing a stored key and registering
 * again when the server does not know that key. It also covers recovering through the error
 * dialog's retry after the server was stopped.
 */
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

        [Fact]
        public void AGuestIsRegisteredAtFirstStartAndLogsInWithItsStoredKeyAfter()
        {
            string key = UserKeyManager.getInstance().getUserKey("");
            Assert.NotEqual("", key);
            int accounts = _game.Server.AccountCount;

            // Logging in with the stored key creates no account; the key's tail after its last '-'
            // carries over into player.key.
            var player = _game.Login();

            Assert.Equal(accounts, _game.Server.AccountCount);
            Assert.EndsWith(key.Substring(key.LastIndexOf('-')), player.key);
            // A new account has not finished the tutorial and owns one deck of 20 cards.
            Assert.False(player.isTutorialFinished);
            Assert.Single(player.decks);
            Assert.Equal(20, player.currentDeck.Cards.Count);
        }

        [Fact]
        public void AStoredKeyTheServerDoesNotKnowIsRegisteredAgain()
        {
            // The server does not know this key, so the login registers one more account. The new
            // key still ends with the stored key's tail, "-unknowntoken".
            UserKeyManager.getInstance().save("5-unknowntoken", "");
            int accounts = _game.Server.AccountCount;

            var player = _game.Login();

            Assert.Equal(accounts + 1, _game.Server.AccountCount);
            Assert.EndsWith("-unknowntoken", player.key);
        }

        [Fact]
        public void ALostServerShowsTheConnectionErrorAndItsRetrySendsAgain()
        {
            var before = Game.Instance.player;
            // The start-up's last log requests go first.
            _game.Do("wait 0.5");
            _game.Server.Stop();
            // The finally block restarts the server even if the dialog never shows, so later tests
            // in the collection still have a server.
            try
            {
                // As at start: a log, which shows no errors, goes before the login and is dropped.
                game.actions.ActionFactory.debugLogAction.log("Game", "Resources initialized - 4");
                // The login runs while the server is stopped, so it fails and the connection error
                // dialog opens.
                Game.Instance.login();
                Assert.True(_game.StepUntil(() => Object.FindObjectOfType<ErrorDialogController>() != null, 10));
            }
            finally
            {
                _game.Server.Start();
            }
            // Clicking the dialog's private button retries the login against the restarted server.
            // A new player must then arrive and the dialog must close.
            InputDriver.Click(GameFixture.Field<UnityEngine.UI.Button>(Object.FindObjectOfType<ErrorDialogController>(), "_button").gameObject);

            Assert.True(_game.StepUntil(() => Game.Instance.player != before, 10));
            Assert.Null(Object.FindObjectOfType<ErrorDialogController>());
        }
    }
}
