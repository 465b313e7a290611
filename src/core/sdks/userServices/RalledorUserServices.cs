/*
 * User services whose SSO service is a RalledorSSO created in the constructor; they report
 * UserServicesID.RALLEDOR_SERVICES as their ID.
 */
using core.common.app.platform.userServices;

namespace core.sdks.userServices
{
    public class RalledorUserServices : UserServices
    {
        public RalledorUserServices()
        {
            this._ssoService = new RalledorSSO(this);
        }

        public override int getServiceID()
        {
            return UserServicesID.RALLEDOR_SERVICES;
        }
    }
}
