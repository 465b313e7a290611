using core.common.app.platform.userServices;
using core.common.app.platform;
using core.common.app.platform.userServices.sso;
using core.online.auth;

namespace core.sdks.userServices
{
    /// <summary>
    /// SSO binding for Ralledor accounts, stored in the user's ralledorID.
    /// </summary>
    public class RalledorSSO : SSOService
    {
        public RalledorSSO(UserServices userServices) : base(userServices)
        {
        }

        public override string getSSOUserID(PlatformBindedUser user)
        {
            return user.ralledorID;
        }

        public override void bindUserToSSOAccount(PlatformBindedUser user, string id)
        {
            user.ralledorID = id;
        }

        public override bool isUserBindedToSSOService(PlatformBindedUser user)
        {
            // An empty ralledorID means unbound; a null ID counts as bound because only
            // string.Empty is compared.
            return user.ralledorID != string.Empty;
        }
    }
}
