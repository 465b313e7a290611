/*
 * Records which auth screen was chosen as a single flag, with false meaning the register screen.
 * It starts false, and both methods and the setter write that same field.
 */
namespace game.login
{
    public class AuthScreenFlow
    {
        private bool _isLoginScreenChosen;
    
        public AuthScreenFlow()
        {
            _isLoginScreenChosen = false;
        }
    
        public void LoginScreenWasChosen()
        {
            _isLoginScreenChosen = true;
        }
    
        public void RegisterScreenWasChosen()
        {
            _isLoginScreenChosen = false;
        }
    
        public bool IsLoginScreenChosen
        {
            get => _isLoginScreenChosen;
            set => _isLoginScreenChosen = value;
        }
    }
}
