using sdks.firebase;

namespace sdks
{
    /// <summary>
    /// The game's services: Firebase.
    /// </summary>
    public class RENVARELThirdPartySDKAggregator : ThirdPartySDKAggregator
    {
        public override void init()
        {
            push(new FirebaseSDK(new FirebaseSDKConfig(), this));
        }
    }
}
