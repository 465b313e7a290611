/*
 * Android counterpart of the Apple verifier: it builds the same key-then-value request with the
 * Android action name. The value sent as the receipt is a purchase token taken from three nested
 * layers of JSON.
 */
using UnityEngine;
using com.galmetia.app.common;
using com.galmetia.utils.serialization;
using com.galmetia.navigation;
using com.galmetia.net.requests;
using com.quarevex;
using com.galmetia.net.updatableUrl;
using com.quarevex.util;

namespace core.common.app.platform
{
    public class VerifyGoogleReceiptAction : RENVARELVerifyReceiptAction
    {
        private string _googleReceipt;

        public VerifyGoogleReceiptAction() : base()
        {
        }

        public void Verify(string playerKey, string receipt, bool sandBox, string productId)
        {
            ShowWaitDialog();
            int sandBoxVal = sandBox ? 1 : 0;

            // As on iOS, a null token makes the request carry "fakeReceipt" plus a random number,
            // and otherwise the parse runs twice.
            _googleReceipt = (getIapPurchaseData(receipt) == null) ? "fakeReceipt" + Random.value : getIapPurchaseData(receipt);

            RequestParameterList parameters = new RequestParameterList();
            parameters.push("a");
            parameters.push(core.common.app.platform.IAPSVerificationActions.VERIFY_ANDROID_RECEIPT);
            parameters.push("uk");
            parameters.push(playerKey);
            parameters.push(core.common.app.platform.IAPSVerificationRequestparameters.IAP_PURCHASE_RECEIPT);
            parameters.push(_googleReceipt);
            parameters.push(core.common.app.platform.IAPSVerificationRequestparameters.IAP_SANDBOX);
            parameters.pushInt(sandBoxVal);
            parameters.push(core.common.app.platform.IAPSVerificationRequestparameters.IAP_ID);
            parameters.push(productId);
            perform(parameters);
        }

        private string getIapPurchaseData(string unityReceipt)
        {
            Debug.Log("Got UnityReceipt:" + unityReceipt);
            PurchaseReceipt purchaseReceipt = JsonUtility.FromJson<PurchaseReceipt>(unityReceipt);

            Debug.Log("Payload is:" + purchaseReceipt.Payload);

            // Trace: the store receipt's Payload is itself JSON whose json field is another JSON
            // string, and that innermost object's purchaseToken is what this method returns.
            GooglePurchaseReceipt googleReceipt = JsonUtility.FromJson<GooglePurchaseReceipt>(purchaseReceipt.Payload);
            // A payload without a json field returns null here, which makes Verify send the
            // fallback string.
            if (googleReceipt.json == null)
            {
                return null;
            }
            Debug.Log("Google receipt parsed:" + googleReceipt.json);
            GoogleReceiptJSON googleReceiptJSON = JsonUtility.FromJson<GoogleReceiptJSON>(googleReceipt.json);

            return googleReceiptJSON.purchaseToken;
        }
      
    }
}
