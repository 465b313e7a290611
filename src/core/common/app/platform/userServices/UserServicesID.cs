/*
 * Integer ids for user services, where UNDEFINED (-1) marks that there is no service.
 */
namespace core.common.app.platform.userServices
{
    public class UserServicesID
    {
        public const int UNDEFINED = -1;
		public const int RALLEDOR_SERVICES = 29;
    }
}
