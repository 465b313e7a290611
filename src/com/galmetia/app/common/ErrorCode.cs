/*
 * Integer codes for error kinds passed to App.showError; NO_ERROR (0) is the code the one-argument
 * showError overload supplies.
 */
using com.quarevex;

namespace com.galmetia.app.common
{
	public class ErrorCode : VGObject
	{
		public const int NO_ERROR = 0;

		public const int SERVER_ERROR = 1;

		public const int SERVER_MAINTANCE = 2;

		public const int EXPANSION_DOWNLOAD_ERROR = 3;

		public const int SYNC_ERROR = 4;

		public const int UPDATE_NEEDED = 5;

		public const int NETWORK_UNAVAILABLE = 6;

		public const int BANNED = 7;

		public const int MEDIA_FEATURE_ERROR = 8;

        public const int CONNECTION_ERROR = 9;

        public ErrorCode ()
		{
		}
	}
}
