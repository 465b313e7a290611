// Stand-in for Firebase Dynamic Links (Firebase.DynamicLinks): hands a handler, as it is added, the
// link the app was opened through (set by the start), as Firebase hands over a pending link.
using System;

namespace Firebase.DynamicLinks
{
    public sealed class ReceivedDynamicLink
    {
        public Uri Url { get; internal set; }
    }

    public sealed class ReceivedDynamicLinkEventArgs : EventArgs
    {
        public ReceivedDynamicLink ReceivedDynamicLink { get; internal set; }
    }

    public static class DynamicLinks
    {
        /// <summary>
        /// The link the app was opened through; null when it was opened without one.
        /// </summary>
        public static string OpenedThrough;

        public static event EventHandler<ReceivedDynamicLinkEventArgs> DynamicLinkReceived
        {
            add
            {
                if (OpenedThrough != null)
                    value(null, new ReceivedDynamicLinkEventArgs { ReceivedDynamicLink = new ReceivedDynamicLink { Url = new Uri(OpenedThrough, UriKind.RelativeOrAbsolute) } });
            }
            remove
            {
            }
        }
    }
}
