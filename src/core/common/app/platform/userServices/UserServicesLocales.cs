/*
 * Plain holder for the display strings of a user service, and every field starts null.
 */
namespace core.common.app.platform.userServices
{
    public class UserServicesLocales
    {
        public string notLoggedInText;
        public string notLoggedIn2Text;
        public string serviceName;
        public string loggedInText;
        public string osDeviceName;
        public string syncTitleText;
    }
}
