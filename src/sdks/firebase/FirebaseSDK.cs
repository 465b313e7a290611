using System.Collections.Generic;
using Firebase.Analytics;

namespace sdks.firebase
{
    /// <summary>
    /// Sends the game's analytics events to Firebase Analytics, each with its packed parameters.
    /// </summary>
    public class FirebaseSDK : ThirdPartySDK
    {
        public FirebaseSDK(ThirdPartySDKConfig config) : base(config)
        {
            Id = ThirdPartySDKId.FIREBASE;
            _isSdkEnabled = config.isSdkEnabled();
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
