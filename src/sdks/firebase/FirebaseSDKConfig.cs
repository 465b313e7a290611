/*
 * Firebase's settings: the app id is the build's Application.identifier, and the SDK always
 * reports enabled.
 */
using UnityEngine;

namespace sdks.firebase
{
    public class FirebaseSDKConfig : ThirdPartySDKConfig
    {
        public override string appId()
        {
            return Application.identifier;
        }

        public override bool isSdkEnabled()
        {
            return true;
        }
    }
}
