/*
 * Turns the registration screen's input fields and buttons into C# callbacks for the login flow,
 * following the same pattern as the login view. The email and password fields report their text
 * when editing ends, and the register, login and close buttons raise parameterless actions through
 * ActionUtils.SafeRaise. All listeners are added in OnEnable and removed in OnDisable, so the
 * actions fire only while the view is enabled. The spinner and close button are exposed so the
 * owner can show progress or swap the close control.
 */
using game.login;
using game.utils;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace game.UI
{
    public class RegisterScreenView : ScreenControllerBase<LoginSceneController> {
        public Action<string> EmailEntered;
        public Action<string> PasswordEntered;
        public Action RegisterButtonClicked;
        public Action LoginButtonClicked;
        public Action CloseButtonClicked;
        [SerializeField]
        Button _closeButton;
        [SerializeField]
        TMP_InputField _emailField;
        [SerializeField]
        TMP_InputField _passwordField;
        [SerializeField]
        Button _registerButton;
        [SerializeField]
        Button _loginButton;
        [SerializeField]
        GameObject _spinner;

        public GameObject Spinner => _spinner;

        /// <summary>
        /// Only swaps the reference; listeners go to whichever button is held at the next OnEnable,
        /// and OnDisable removes them from whichever button is held then.
        /// </summary>
        public Button CloseButton { get {
                return _closeButton; }
            set {
                _closeButton = value; }}

        private void OnEnable() {
            // onEndEdit fires once per finished edit and passes the field's full text.
            _emailField.onEndEdit.AddListener( OnEmailEnter );
            _passwordField.onEndEdit.AddListener( OnPasswordEnter );
            UIUtil.AddListener( _loginButton, OnLoginButtonClick );
            UIUtil.AddListener( _registerButton, OnRegisterButtonClick );
            UIUtil.AddListener( _closeButton, OnCloseButtonClick );
        }

        private void OnDisable() {
            _emailField.onEndEdit.RemoveListener( OnEmailEnter );
            _passwordField.onEndEdit.RemoveListener( OnPasswordEnter );
            // Removal order differs from the order in OnEnable, which does not matter because each
            // removal is independent.
            UIUtil.RemoveListener( _registerButton, OnRegisterButtonClick );
            UIUtil.RemoveListener( _loginButton, OnLoginButtonClick );
            UIUtil.RemoveListener( _closeButton, OnCloseButtonClick );
        }

        void OnEmailEnter( string value ) {
            ActionUtils.SafeRaise( EmailEntered, value );
        }

        void OnPasswordEnter( string value ) {
            ActionUtils.SafeRaise( PasswordEntered, value );
        }

        void OnRegisterButtonClick() {
            ActionUtils.SafeRaise( RegisterButtonClicked );
        }

        void OnLoginButtonClick() {
            ActionUtils.SafeRaise( LoginButtonClicked );
        }

        void OnCloseButtonClick() {
            ActionUtils.SafeRaise( CloseButtonClicked );
        }
    }
}
