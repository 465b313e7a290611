using System.Collections.Generic;
using Firebase.Analytics;
using Firebase.DynamicLinks;

namespace sdks.firebase
{
    /// <summary>
    /// Sends the game's analytics events to Firebase Analytics, each with its packed parameters, and
    /// keeps the link Firebase Dynamic Links hands the app.
    /// </summary>
    public class FirebaseSDK : ThirdPartySDK
    {
        private readonly ISDKInitListener _initListener;

        public FirebaseSDK(ThirdPartySDKConfig config, ISDKInitListener initListener) : base(config)
        {
            Id = ThirdPartySDKId.FIREBASE;
            _initListener = initListener;
        }

        /// <summary>
        /// Takes the link the app was opened through, if any, then reports Firebase ready.
        /// </summary>
        public override void init()
        {
            DynamicLinks.DynamicLinkReceived += onDynamicLinkReceived;
            _initListener.onSDKInitialized();
        }

        private void onDynamicLinkReceived(object sender, ReceivedDynamicLinkEventArgs args)
        {
            FirebaseDynamicLinkContainer.Instance.firebaseDynamicLink = args.ReceivedDynamicLink.Url.OriginalString;
        }

        public override void logCustomEvent(string eventName)
        {
            FirebaseAnalytics.LogEvent(eventName);
        }

        public override void logEventWithData(AnalyticsEvent analyticsEvent)
        {
            var parameters = new List<Parameter>();
            foreach (var pair in analyticsEvent.BoolData)
                parameters.Add(new Parameter(pair.Key, pair.Value ? 1L : 0L));
            foreach (var pair in analyticsEvent.LongData)
                parameters.Add(new Parameter(pair.Key, pair.Value));
            foreach (var pair in analyticsEvent.DoubleData)
                parameters.Add(new Parameter(pair.Key, pair.Value));
            foreach (var pair in analyticsEvent.StringData)
                parameters.Add(new Parameter(pair.Key, pair.Value));
            FirebaseAnalytics.LogEvent(analyticsEvent.GetName(), parameters.ToArray());
        }
    }
}
