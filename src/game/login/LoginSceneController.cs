/*
 * Drives the login and register screens of the login scene. Start picks the screen from
 * Game.Instance.AuthScreenFlow and opens the policy dialog. Each switch lets ScreensController
 * swap the view, then detaches handlers from the old view and attaches them to the new one. Email
 * and password typed on either screen go into one LoginModel. Login and register check both
 * fields, then send either a plain action or one that carries the stored guest user key. The
 * actions receive this controller, and DeactivateSpinner hides the spinner on whichever view is
 * set.
 */
using com.elnolix.common;
using core.online.auth.key;
using game.actions;
using game.UI;
using game.ui.policy;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using I2.Loc;
using game.scenes;

namespace game.login
{
    public class LoginSceneController : SceneControllerBase
    {
        private LoginScreenView _loginScreen;
        private RegisterScreenView _registerScreen;


        private ScreensController _screensController;
        private LoginModel _model;
        /// <summary>
        /// True when a user key is stored; if it is false, neither screen shows its close button,
        /// which leads to the lobby.
        /// </summary>
        private bool _isCloseButtonActive = true;

        private void Awake()
        {
            // Looked up in Awake so it is ready before Start switches screens.
            _screensController = FindObjectOfType<ScreensController>();
        }

        void Start()
        {
            _model = new LoginModel();

            string userKey = UserKeyManager.getInstance().getUserKey("");
            _isCloseButtonActive = !string.IsNullOrEmpty(userKey);

            if (Game.Instance.AuthScreenFlow.IsLoginScreenChosen)
                GoLoginScreen();
            else
                GoRegisterScreen();
            // Opened on every Start, after the first screen is shown.
            Game.Instance.UIManager.OpenDialog<PolicyDialogBeforeRegisterController>();
        }


        private void GoLoginScreen()
        {
            // The screen is changed first so that CurrentScreen is the new view when
            // OnLoginScreenEntered reads it. Detaching the register view in between does nothing
            // on the first call, because that field is still null.
            _screensController.ChangeScreen<LoginSceneController>(Screens.Login);
            OnRegisterScreenEscaped();
            OnLoginScreenEntered();
        }

        private void GoRegisterScreen()
        {
            _screensController.ChangeScreen<LoginSceneController>(Screens.Register);
            OnLoginScreenEscaped();
            OnRegisterScreenEntered();
        }


        private void OnLoginScreenEntered()
        {
            // Reads the view with GetComponent from whatever screen is current; if that screen
            // lacks this view, the next line throws a NullReferenceException.
            _loginScreen = _screensController.CurrentScreen.GetComponent<LoginScreenView>();
            _loginScreen.GuestButtonClicked += OnGuestButtonClick;
            _loginScreen.LoginButtonClicked += OnLoginButtonClick;
            // On this screen the register button only switches screens; creating an account is
            // handled by the register screen's RegisterButtonClicked.
            _loginScreen.RegisterButtonClicked += GoRegisterScreen;
            _loginScreen.PasswordRecoveryButtonClicked += OnRecoveryClicked;
            _loginScreen.EmailEntered += SetEmail;
            _loginScreen.PasswordEntered += SetPassword;
            _loginScreen.CloseButtonClicked += OnCloseClick;
            _loginScreen.CloseButton.gameObject.SetActive(_isCloseButtonActive);
        }

        private void OnRegisterScreenEntered()
        {
            _registerScreen = _screensController.CurrentScreen.GetComponent<RegisterScreenView>();
            _registerScreen.LoginButtonClicked += GoLoginScreen;
            _registerScreen.EmailEntered += SetEmail;
            _registerScreen.PasswordEntered += SetPassword;
            _registerScreen.RegisterButtonClicked += OnRegisterAccountClicked;
            _registerScreen.CloseButtonClicked += OnCloseClick;
            _registerScreen.CloseButton.gameObject.SetActive(_isCloseButtonActive);
        }

        private void OnLoginScreenEscaped()
        {
            // Removes exactly the handlers added on entry and clears the field, so
            // DeactivateSpinner skips the old view and a second call does nothing.
            if (_loginScreen != null)
            {
                _loginScreen.GuestButtonClicked -= OnGuestButtonClick;
                _loginScreen.LoginButtonClicked -= OnLoginButtonClick;
                _loginScreen.RegisterButtonClicked -= GoRegisterScreen;
                _loginScreen.PasswordRecoveryButtonClicked -= OnRecoveryClicked;
                _loginScreen.EmailEntered -= SetEmail;
                _loginScreen.PasswordEntered -= SetPassword;
                _loginScreen.CloseButtonClicked -= OnCloseClick;
                _loginScreen = null;
            }
        }

        private void OnRegisterScreenEscaped()
        {
            if (_registerScreen != null)
            {
                _registerScreen.LoginButtonClicked -= GoLoginScreen;
                _registerScreen.EmailEntered -= SetEmail;
                _registerScreen.PasswordEntered -= SetPassword;
                _registerScreen.RegisterButtonClicked -= OnRegisterAccountClicked;
                _registerScreen.CloseButtonClicked -= OnCloseClick;
                _registerScreen = null;
            }
        }

        private void SetEmail(string email)
        {
            // Both screens write to the same model, so values typed on one screen stay in it after
            // switching.
            _model.OnEmailChanged(email);
        }

        private void SetPassword(string password)
        {
            _model.OnPasswordChanged(password);
        }

        private void OnCloseClick()
        {
            Game.Instance.onEvent(SoundEventType.GO_MENU);
            SceneController.loadScene("LobbyScene", false);
        }

        private void OnRecoveryClicked()
        {
            Application.OpenURL("https://accounts.example/user-account/password-reset");
        }

        private void OnLoginButtonClick()
        {
            if (!checkEmailNPassword())
            {
                return;
            }

            RENVARELAnalyticsTracker.Instance.LoginTracker("ralledor_login");
            string userKey = UserKeyManager.getInstance().getUserKey("");
            // With no stored key a plain login is sent; otherwise the key goes with the login
            // request so the guest is merged into the account.
            bool sendLoginAction = string.IsNullOrEmpty(userKey);
            if (sendLoginAction)
            {
                SendLoginAction();
            }
            else
            {
                SendLoginNMergeAction(userKey);
            }
        }

        private void SendLoginAction()
        {
            _loginScreen.Spinner.SetActive(true);
            // The email is sent lowercased and the password goes through EncryptPassword; this
            // controller is passed with the request.
            ActionFactory.loginToRalledorAction.login(_model.EmailToLower(), _model.EncryptPassword(), this);
        }

        private void SendLoginNMergeAction(string userKey)
        {
            _loginScreen.Spinner.SetActive(true);
            ActionFactory.loginNMergeGuestAction.login(_model.EmailToLower(), _model.EncryptPassword(), userKey, this);
        }

        /// <summary>
        /// The email is checked first, so when both fields are empty only the empty-email dialog
        /// appears.
        /// </summary>
        private bool checkEmailNPassword()
        {
            bool emptyEmail = string.IsNullOrEmpty(_model.Email);
            if (emptyEmail)
            {
                ShowErrorDialog(LocalizationManager.GetTranslation("Errors/EMPTY_EMAIL"));
                return false;
            }

            bool emptyPassword = string.IsNullOrEmpty(_model.Password);
            if (emptyPassword)
            {
                ShowErrorDialog(LocalizationManager.GetTranslation("Errors/EMPTY_PASSWORD"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both views are checked because either screen may be showing a spinner; cleared fields
        /// are skipped.
        /// </summary>
        public void DeactivateSpinner()
        {
            if (_loginScreen != null)
            {
                _loginScreen.Spinner.SetActive(false);
            }

            if (_registerScreen != null)
            {
                _registerScreen.Spinner.SetActive(false);
            }
        }

        private void ShowErrorDialog(string msg)
        {
            ErrorDialogController errorDialog = Game.Instance.UIManager.OpenDialog<ErrorDialogController>();
            errorDialog.setErrorText(msg);
        }

        private void OnGuestButtonClick()
        {
            RENVARELAnalyticsTracker.Instance.LoginTracker("guest_login");
            // Guest login exists only on the login screen, so its spinner is the one shown; unlike
            // the other actions, this call passes no controller.
            _loginScreen.Spinner.SetActive(true);
            ActionFactory.loginAsGuestAction.registerGuest();
        }

        private void OnRegisterAccountClicked()
        {
            if (!checkEmailNPassword())
            {
                return;
            }

            RENVARELAnalyticsTracker.Instance.LoginTracker("ralledor_login");
            string userKey = UserKeyManager.getInstance().getUserKey("");
            // Uses the same key rule as login: with no key a plain registration is sent; otherwise
            // the new account is registered and linked with the stored key.
            bool sendRegisterAction = string.IsNullOrEmpty(userKey);
            if (sendRegisterAction)
            {
                SendRegisterAction();
            }
            else
            {
                SendRegisterNLinkAction(userKey);
            }
        }

        private void SendRegisterNLinkAction(string userKey)
        {
            _registerScreen.Spinner.SetActive(true);
            ActionFactory.registerNLinkGuestAction.register(_model.EmailToLower(), _model.EncryptPassword(), userKey, this);
        }

        private void SendRegisterAction()
        {
            _registerScreen.Spinner.SetActive(true);
            ActionFactory.registerOnRalledorAction.register(_model.EmailToLower(), _model.EncryptPassword(), this);
        }
    }
}
