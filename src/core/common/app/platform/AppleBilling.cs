/*
 * Verifies iOS purchases by passing the player key, receipt, sandbox flag and product id to one
 * VerifyAppleReceiptAction created with the billing object.
 */
using UnityEngine;

namespace core.common.app.platform
{
    public class AppleBilling : Billing
    {
        private VerifyAppleReceiptAction _verifyIosReceiptAction;

        public AppleBilling() : base()
        {
            //verify apple receipt
            _verifyIosReceiptAction = new VerifyAppleReceiptAction();
        }
        public override void verifyItem(string userKey, string receipt, bool isSandBox, string productId)
        {
            _verifyIosReceiptAction.Verify(userKey, receipt, isSandBox, productId);
        }
    }
}
