/*
 * Holds the email and password that the login form reports through the change handlers, both
 * starting empty. It hands out the password encrypted by its CryptLib and the email lowercased.
 */
using com.elnolix.common;

namespace game.login
{
    public class LoginModel
    {
        private string _email;
        private string _password;

        private CryptLib _cryptLib;

        public LoginModel()
        {
            _email = string.Empty;
            _password = string.Empty;

            _cryptLib = new CryptLib();
        }
        
        public string Email => _email;

        public string Password => _password;

        internal void OnEmailChanged(string email)
        {
            _email = email;
        }

        internal void OnPasswordChanged(string password)
        {
            _password = password;
        }

        internal string EncryptPassword()
        {
            // Encrypts the current password again on each call; nothing is cached.
            return _cryptLib.Encrypt(_password);
        }

        internal string EmailToLower()
        {
            // The invariant culture, so every device lowercases the same email alike.
            return _email.ToLowerInvariant();
        }
    }
}
