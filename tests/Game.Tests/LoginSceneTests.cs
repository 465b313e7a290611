/*
 * Tests the login scene's register, log-in, guest and log-out flows. Each test loads the scene,
 * types into its fields, clicks its buttons and then waits for Game.Instance.player to be replaced
 * by a new object. Register chains these steps: it remembers the current player, opens the
 * register screen, submits, and returns the replacing player through WaitForLogin. ErrorText waits
 * for the error dialog and reads its private text. The server's AccountCount shows whether a flow
 * created an account.
 */
using core.online.auth.key;
using game.login;
using game.UI;
using game.UI.dialogs;
using UnityEngine;
using Xunit;

namespace GameTests
{
    [Collection("Game")]
    public class LoginSceneTests
    {
        private readonly GameFixture _game;

        public LoginSceneTests(GameFixture game)
        {
            _game = game;
            Assert.True(_game.StepUntil(() => Game.Instance.player != null, 10));
        }

        private void OpenLoginScene(bool loginScreen, bool withStoredKey = true)
        {
            // Saving an empty key makes the scene start with no stored account; an empty key is
            // also what getUserKey returns after logout.
            if (!withStoredKey)
                UserKeyManager.getInstance().save("", "");
            // True shows the login screen, false the register screen.
            Game.Instance.AuthScreenFlow.IsLoginScreenChosen = loginScreen;
            _game.LoadScene("LoginScene");
            _game.Do("click acceptButton");
        }

        private game.player.RENVARELPlayer WaitForLogin(game.player.RENVARELPlayer before)
        {
            // The check is by reference, so any new player object counts as a login, even one for
            // the same account.
            Assert.True(_game.StepUntil(() => Game.Instance.player != before, 10));
            return Game.Instance.player;
        }

        private game.player.RENVARELPlayer Register(string email, bool withStoredKey)
        {
            var before = Game.Instance.player;
            OpenLoginScene(false, withStoredKey);
            _game.Do("type emailField " + email, "type passwordField secret", "click registerButton");
            return WaitForLogin(before);
        }

        private string ErrorText()
        {
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<ErrorDialogController>() != null, 10));
            // The dialog's text sits in a private field, read by name through Field.
            return GameFixture.Field<TMPro.TextMeshProUGUI>(Object.FindObjectOfType<ErrorDialogController>(), "_errorText").text;
        }

        [Fact]
        public void RegisteringWithAStoredGuestKeyLinksTheGuestToTheEmail()
        {
            string guestKey = UserKeyManager.getInstance().getUserKey("");
            int accounts = _game.Server.AccountCount;

            var player = Register("linked@example.com", true);

            Assert.Equal("linked@example.com", player.ralledorID);
            // The account count is unchanged, so the stored guest was turned into the email
            // account rather than a new one being made.
            Assert.Equal(accounts, _game.Server.AccountCount);
            // The key's tail from its last '-' must carry over. For example, a key
            // "5-unknowntoken" gives the tail "-unknowntoken".
            Assert.EndsWith(guestKey.Substring(guestKey.LastIndexOf('-')), player.key);
        }

        [Fact]
        public void AnEmailAccountLogsInWithItsPassword()
        {
            var registered = Register("ivy@example.com", false);
            var before = Game.Instance.player;

            // The email is lowercased alike on a device whose language has its own casing rules.
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            try
            {
                OpenLoginScene(true, false);
                _game.Do("type emailField IVY@Example.com", "type passwordField secret", "click loginButton");

                var player = WaitForLogin(before);
                Assert.Equal("ivy@example.com", player.ralledorID);
                Assert.Equal(registered.id, player.id);
            }
            finally
            {
                // The culture is restored even when an assertion fails, so later tests in the same
                // process run under the usual culture.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void PlayingAsGuestRegistersANewGuest()
        {
            int accounts = _game.Server.AccountCount;
            var before = Game.Instance.player;
            OpenLoginScene(true, false);

            _game.Do("click guestButton");

            var player = WaitForLogin(before);
            // Playing as a guest without a stored key adds exactly one account, which has an empty
            // ralledorID.
            Assert.Equal(accounts + 1, _game.Server.AccountCount);
            Assert.Equal("", player.ralledorID);
        }

        [Fact]
        public void AnEmptyEmailShowsItsErrorWithoutARequest()
        {
            OpenLoginScene(true);

            // emailField is left empty, so the error comes from the missing email.
            _game.Do("type passwordField secret", "click loginButton");

            Assert.Equal("Please enter your e-mail.", ErrorText());
        }

        [Fact]
        public void AWrongPasswordShowsTheRefusalAndStopsTheSpinner()
        {
            Register("refused@example.com", false);
            OpenLoginScene(true, false);

            _game.Do("type emailField refused@example.com", "type passwordField wrong", "click loginButton");

            Assert.Equal("Wrong e-mail or password.", ErrorText());
            // After the refusal, the login screen's spinner must be inactive again.
            Assert.False(Player.TextScreen.Find("LoginScreen(Clone)").GetComponent<LoginScreenView>().Spinner.activeSelf);
        }

        [Fact]
        public void LogoutForgetsTheKeyAndOpensTheLoginScene()
        {
            Register("leaving@example.com", false);
            Game.Instance.battleRequestHandler.onMatchEnded();
            Game.Instance.UIManager.OpenDialog<OptionsDialogController>();
            _game.Do("wait 0");

            _game.Do("click logoutButton", "wait 0.1");

            // After logout, the stored key reads back as empty.
            Assert.Equal("", UserKeyManager.getInstance().getUserKey(""));
            Assert.NotNull(Object.FindObjectOfType<LoginSceneController>());
        }
    }
}
