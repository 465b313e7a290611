/*
 * Holds the accepted SDK wrappers and fans each lifecycle call, analytics event and purchase out
 * to them in the order they were pushed. Subclasses fill the list through push, which drops any
 * SDK that fails validate. The class is also an SDK-init listener and relays each onSDKInitialized
 * to the listeners registered with addInitListener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DateTime = System.DateTime;
using core;
using com.quarevex.util;
using app.platform.billing;

namespace sdks
{
    public class ThirdPartySDKAggregator : ISDKInitListener
    {
        protected List<ThirdPartySDK> _sdks;
        private readonly List<ISDKInitListener> _listeners = new List<ISDKInitListener>();

        public ThirdPartySDKAggregator()
        {
            _sdks = new List<ThirdPartySDK>();
        }

        public virtual void init()
        {
        }

        public void onAppStart()
        {
            // Each SDK gets init and then onAppStart before the next SDK starts, so callers make
            // no separate init call per SDK.
            foreach (var sdk in _sdks)
            {
                sdk.init();
                sdk.onAppStart();
            }
        }

        public void onPause()
        {
            foreach (var sdk in _sdks)
            {
                sdk.onPause();
            }
        }

        public void onResume()
        {
            foreach (var sdk in _sdks)
            {
                sdk.onResume();
            }
        }

        public void onClose()
        {
            foreach (var sdk in _sdks)
            {
                sdk.onClose();
            }
        }

        protected void push(ThirdPartySDK sdk)
        {
            if (sdk.validate())
            {
                _sdks.Add(sdk);
            }
            else
            {
                Debug.Log("SDK is not supported on the platform. SDK ID: " + sdk.Id);
            }
        }

        public void onSDKInitialized()
        {
            // Listeners are notified in registration order, and a listener added twice is called
            // twice.
            for (int i = 0; i < _listeners.Count; i++)
            {
                _listeners[i].onSDKInitialized();
            }
        }

        public void addInitListener(ISDKInitListener listener)
        {
            _listeners.Add(listener);
        }

        /// <summary>
        /// Returns the first pushed SDK with that id, or null when no accepted SDK has it,
        /// including one that push dropped.
        /// </summary>
        public ThirdPartySDK getById(int sdkId)
        {
            foreach (var sdk in _sdks)
            {
                if (sdk.Id == sdkId)
                {
                    return sdk;
                }
            }
            return null;
        }

        public void logEventWithData(AnalyticsEvent analyticsEvent)
        {
            // Packing happens once, before the loop, so every SDK receives the already packed
            // event.
            analyticsEvent.packToMap();
            foreach(var sdk in _sdks){
                sdk.logEventWithData(analyticsEvent);
            }
        }

        public void trackCustomEvent(string eventName)
        {
            foreach(var sdk in _sdks){
                sdk.logCustomEvent(eventName);
            }
        }

        public void trackPurchase(string transactionId, IAPInfo iapInfo)
        {
            // The product name is the last piece of the store id split on dots, and it doubles as
            // the event name logged below.
            List<string> names = StringUtil.split(iapInfo.storeID(), ".");
            string name = names[names.Count-1];

            List<string> priceLocaleParts = StringUtil.split(iapInfo.priceLocale(), "=");
            string currencyCode = string.Empty;
            // Exactly two pieces around the equals sign give the second one as the currency code;
            // any other count falls back to the whole price locale string.
            if(priceLocaleParts.Count == 2){
                currencyCode = priceLocaleParts[1];
            }else{
                currencyCode = iapInfo.priceLocale();
            }

            foreach(var sdk in _sdks){
                sdk.logPurchaseTransaction(transactionId, iapInfo.storeID(), name, iapInfo.NominalPrice, currencyCode);
                sdk.logEvent(name);
            }
        }
    }
}
