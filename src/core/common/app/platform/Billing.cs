/*
 * Base billing type whose verifyItem does nothing; store-specific subclasses override it.
 */
using core.online.serverLinkedApp;

namespace core.common.app.platform
{
    public class Billing 
    {
        public Billing()
        {
        }
        public virtual void verifyItem(string userKey, string receipt, bool isSandBox, string productId)
        {
        }
    }
}
