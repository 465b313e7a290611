/*
 * Base wrapper for one third-party SDK. The constructor reads the app id and the enabled flag from
 * its config once, and validate uses them to decide whether the SDK is usable. The lifecycle and
 * logging hooks do nothing until a subclass overrides them, and the aggregator calls them on every
 * SDK it accepted.
 */
using UnityEngine;
using System;
using DateTime = System.DateTime;
using core;
using core.common.app.platform;
using com.quarevex.util;
using app.platform.billing;

namespace sdks
{
    public class ThirdPartySDK
    {
        protected int _id;

        protected bool _isSdkEnabled;
        protected ThirdPartySDKConfig _config;
        protected string _appId;

        public int Id { get => _id; set => _id = value; }

        /// <summary>
        /// Both values are read from the config only here, so later changes inside the config
        /// object are not seen by this SDK.
        /// </summary>
        public ThirdPartySDK(ThirdPartySDKConfig config)
        {
            _config = config;
            _appId = config.appId();
            _isSdkEnabled = config.isSdkEnabled();
        }

        public bool validate()
        {
            // Passes when either an app id is present or the SDK is enabled; a null app id also
            // passes, because null compares unequal to the empty string.
            return _appId != string.Empty || _isSdkEnabled;
        }

        public virtual void init()
        {
        }

        public virtual void onAppStart()
        {
        }

        public virtual void onPause()
        {
        }

        public virtual void onResume()
        {
        }

        public virtual void onClose()
        {
        }

        public virtual void logCustomEvent(string eventName)
        {
        }

        public virtual void logEventParams(string eventName, string eventParams)
        {

        }

        public virtual void logEventWithData(AnalyticsEvent analyticsEvent)
        {
        }
        public virtual void logEvent(string eventName, string category = "", string value = "")
        {
        }

        public virtual void logPurchaseTransaction(string transactionId, string sku, string name, double price, string currencyCode)
        {
        }

        public virtual void identifyUser(PlatformBindedUser user)
        {
        }

        public virtual void onEveryCallDataUpdated()
        {
        }
    }
}
