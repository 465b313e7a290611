/*
 * Android counterpart of AppleBilling: verifyItem hands each receipt to one
 * VerifyGoogleReceiptAction created in the constructor.
 */
using UnityEngine;

namespace core.common.app.platform
{
    public class GoogleBilling : Billing
    {
        private VerifyGoogleReceiptAction _verifyAndroidReceiptAction;
        public GoogleBilling() : base()
        {
            _verifyAndroidReceiptAction = new VerifyGoogleReceiptAction();
        }
        public override void verifyItem(string userKey, string receipt, bool isSandBox, string productId)
        {
            _verifyAndroidReceiptAction.Verify( userKey,  receipt,  isSandBox, productId);
        }
    }
}
