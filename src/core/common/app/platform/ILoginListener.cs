using core.common.app.platform.userServices.sso;

namespace core.common.app.platform
{
    /// <summary>
    /// Told when a sign-on service has logged in.
    /// </summary>
    public interface ILoginListener
    {
        void onServiceLogin(SSOService service);
    }
}
