/*
 * Action names that the receipt verifiers push under the "a" key.
 */
namespace core.common.app.platform
{
    public class IAPSVerificationActions
	{
        public const string VERIFY_IOS_RECEIPT = "vir";

        public const string VERIFY_ANDROID_RECEIPT = "var";

    }
}
