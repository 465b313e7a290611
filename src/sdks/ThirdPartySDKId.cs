/*
 * Integer SDK id constants, compared against ThirdPartySDK.Id by getById.
 */
namespace sdks
{
    public class ThirdPartySDKId
    {
        public const int FIREBASE = 1;
    }
}
