using com.galmetia.app.common;

namespace com.galmetia.net.requests
{
	/// <summary>
	/// The error dialogs a failed request opens; the ids are ErrorCode's.
	/// </summary>
	public class RequestEnq
	{
		public const int ERROR_CONNECTION = ErrorCode.CONNECTION_ERROR;
		public const int ERROR_NETWORK = ErrorCode.NETWORK_UNAVAILABLE;
		public const int ERROR_SERVER_MAINTANCE = ErrorCode.SERVER_MAINTANCE;
	}
}
