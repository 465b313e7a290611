/*
 * Turns the login screen's input fields and buttons into plain C# callbacks that the owning login
 * flow subscribes to. Each field reports its text when editing ends, and each button raises its
 * own parameterless action, always through ActionUtils.SafeRaise. Listeners are attached in
 * OnEnable and removed in OnDisable, so the actions can only fire while this object is enabled.
 * The spinner object and the close button are exposed so the owner can show progress or swap the
 * close control.
 */
using game.login;
using game.utils;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace game.UI
{
    public class LoginScreenView : ScreenControllerBase<LoginSceneController> {
        /// <summary>
        /// Public delegate fields rather than events, so subscribers use += and any code holding a
        /// reference can also assign or invoke them directly.
        /// </summary>
        public Action<string> EmailEntered;
        public Action<string> PasswordEntered;
        public Action LoginButtonClicked;
        public Action GuestButtonClicked;
        public Action RegisterButtonClicked;
        public Action PasswordRecoveryButtonClicked;
        public Action CloseButtonClicked;
        [SerializeField]
        Button _closeButton;
        [SerializeField]
        TMP_InputField _emailField;
        [SerializeField]
        TMP_InputField _passwordField;
        [SerializeField]
        Button _loginButton;
        [SerializeField]
        Button _guestButton;
        [SerializeField]
        Button _registerButton;
        [SerializeField]
        Button _passwordRecoveryButton;
        [SerializeField]
        GameObject _spinner;

        public GameObject Spinner => _spinner;

        private void OnEnable() {
            // onEndEdit passes the field's full text once editing finishes, not on every
            // keystroke, so subscribers receive one value per edit.
            _emailField.onEndEdit.AddListener( OnEmailEnter );
            _passwordField.onEndEdit.AddListener( OnPasswordEnter );
            UIUtil.AddListener( _loginButton, OnLoginButtonClick );
            UIUtil.AddListener( _guestButton, OnGuestButtonClick );
            UIUtil.AddListener( _registerButton, OnRegisterButtonClick );
            UIUtil.AddListener( _passwordRecoveryButton, OnPasswordRecoveryButtonClick );
            UIUtil.AddListener( _closeButton, OnCloseButtonClick );
        }

        /// <summary>
        /// Mirrors OnEnable exactly, so disabling and re-enabling the view never leaves a second
        /// copy of a listener on a field or button.
        /// </summary>
        private void OnDisable() {
            _emailField.onEndEdit.RemoveListener( OnEmailEnter );
            _passwordField.onEndEdit.RemoveListener( OnPasswordEnter );
            UIUtil.RemoveListener( _loginButton, OnLoginButtonClick );
            UIUtil.RemoveListener( _guestButton, OnGuestButtonClick );
            UIUtil.RemoveListener( _registerButton, OnRegisterButtonClick );
            UIUtil.RemoveListener( _passwordRecoveryButton, OnPasswordRecoveryButtonClick );
            UIUtil.RemoveListener( _closeButton, OnCloseButtonClick );
        }

        void OnCloseButtonClick() {
            ActionUtils.SafeRaise( CloseButtonClicked );
        }

        void OnEmailEnter( string value ) {
            ActionUtils.SafeRaise( EmailEntered, value );
        }

        void OnPasswordEnter( string value ) {
            ActionUtils.SafeRaise( PasswordEntered, value );
        }

        void OnLoginButtonClick() {
            ActionUtils.SafeRaise( LoginButtonClicked );
        }

        void OnGuestButtonClick() {
            ActionUtils.SafeRaise( GuestButtonClicked );
        }

        void OnRegisterButtonClick() {
            ActionUtils.SafeRaise( RegisterButtonClicked );
        }

        void OnPasswordRecoveryButtonClick() {
            ActionUtils.SafeRaise( PasswordRecoveryButtonClicked );
        }

        /// <summary>
        /// Only swaps the stored reference; listeners are attached to whichever button is held when
        /// OnEnable runs, so a button assigned here while enabled is wired on the next enable.
        /// </summary>
        public Button CloseButton { get {
                return _closeButton; }
            set {
                _closeButton = value; }}
    }
}
