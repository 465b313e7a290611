/*
 * Sends an iOS purchase receipt to the server for verification. It shows the wait dialog, takes
 * the Payload field out of the store's JSON receipt, and sends a request carrying the action name,
 * player key, receipt, sandbox flag and product id. The request is sent through the inherited
 * perform.
 */
using UnityEngine;
using com.galmetia.app.common;
using com.galmetia.utils.serialization;
using com.galmetia.navigation;
using com.galmetia.net.requests;
using com.quarevex;
using com.galmetia.net.updatableUrl;

namespace core.common.app.platform
{
    public class VerifyAppleReceiptAction : RENVARELVerifyReceiptAction
    {
        private string _appleReceipt;

        public VerifyAppleReceiptAction() : base()
        { 
        }


        public void Verify(string playerKey, string receipt, bool sandBox, string productId)
        {
            ShowWaitDialog();
            int sandBoxVal = sandBox ? 1 : 0;

            // getIapPurchaseData runs twice when its first result is non-null; when the payload is
            // null, a "fakeReceipt" string plus a random number is sent instead.
            _appleReceipt = (getIapPurchaseData(receipt) == null) ? "fakeReceipt" + Random.value : getIapPurchaseData(receipt);
           
            RequestParameterList parameters = new RequestParameterList();
            // Parameters go in as key-then-value pairs, and the sandbox flag is sent as the
            // integer 1 or 0.
            parameters.push("a");
            parameters.push(core.common.app.platform.IAPSVerificationActions.VERIFY_IOS_RECEIPT);
            parameters.push("uk");
            parameters.push(playerKey);
            parameters.push(core.common.app.platform.IAPSVerificationRequestparameters.IAP_PURCHASE_RECEIPT);
            parameters.push(_appleReceipt);
            parameters.push(core.common.app.platform.IAPSVerificationRequestparameters.IAP_SANDBOX);
            parameters.pushInt(sandBoxVal);
            parameters.push(core.common.app.platform.IAPSVerificationRequestparameters.IAP_ID);
            parameters.push(productId);
            perform(parameters);
        }

        private string getIapPurchaseData(string unityReceipt)
        {
            Debug.Log("Got UnityReceipt:" + unityReceipt);
            // Only the Payload field of the parsed receipt is kept and returned.
            PurchaseReceipt purchaseReceipt = JsonUtility.FromJson<PurchaseReceipt>(unityReceipt);
            Debug.Log("Payload is:" + purchaseReceipt.Payload);
            string receipt = purchaseReceipt.Payload;
            return receipt;
        }
    }
}
