/*
 * Holds a purchase-failure result code as an sbyte constant.
 */
using core.online.serverLinkedApp;

namespace core.common.app.platform
{
    public class IAPResponseCode
    {
        public const sbyte ADD_PURCHASE_FAILED = 113;
    }
}
