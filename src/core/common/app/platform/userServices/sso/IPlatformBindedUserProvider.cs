/*
 * Exposes one getter that returns a PlatformBindedUser.
 */
namespace core.common.app.platform.userServices.sso
{
    public interface IPlatformBindedUserProvider
    {
        PlatformBindedUser getPlatformUser();
    }
}
