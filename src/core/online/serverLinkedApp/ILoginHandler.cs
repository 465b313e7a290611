namespace core.online.serverLinkedApp
{
    /// <summary>
    /// Told the outcome of a login request.
    /// </summary>
    public interface ILoginHandler
    {
        void loginSuccess(string complexKey);
        int loginFailed(int status);
    }
}
