/*
 * Default config with an empty app id and the flag off, so its SDK fails validate.
 */
namespace sdks
{
    public class ThirdPartySDKConfig
    {
        public ThirdPartySDKConfig()
        {
        }
        public virtual string appId()
        {
            return string.Empty;
        }
        public virtual bool isSdkEnabled()
        {
            return false;
        }
    }
}
