/*
 * Request keys under which the receipt verifiers push the receipt, the sandbox flag and the
 * product id.
 */
namespace core.common.app.platform
{
    public class IAPSVerificationRequestparameters
	{
        public const string IAP_ID = "iapid";

        public const string IAP_PURCHASE_RECEIPT = "iappr";

        public const string IAP_SANDBOX = "sndbx";

    }
}
