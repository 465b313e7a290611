/*
 * An updatable-URL action with no behaviour of its own; it only passes null to the base
 * constructor.
 */
using com.galmetia.utils.serialization;
using com.galmetia.app.common;
using com.galmetia.net.requests;
using com.galmetia.navigation;
using com.quarevex;
using com.galmetia.net.updatableUrl;

namespace core.common.app.platform
{
    public class VerifyReceiptAction : UpdatableUrlAction
    {
        //----------------------------------
        //  Constructor
        //----------------------------------
        public VerifyReceiptAction() :base(null)
        {
           
        }
    }
}
