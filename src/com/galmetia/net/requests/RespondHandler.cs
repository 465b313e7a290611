/*
 * Declares callbacks for a Request's response and for a request error, plus a read-only showErrors
 * flag.
 */
namespace com.galmetia.net.requests
{
	public interface RespondHandler
	{
		void onRespond(Request request);
		void onRequestError();
		bool showErrors { get; }
	}
}
