using com.galmetia.net.http;
using com.quarevex;

namespace com.galmetia.net.requests
{
	/// <summary>
	/// The app's requests, sent one at a time in the order RequestSelector gives. A reply is handed
	/// to its request; after a transport error a request that shows errors stays first and sending
	/// waits for makeRequest, while one that shows none is dropped. tick is called every frame.
	/// </summary>
	public class RequestQueue : VGObject
	{
		private static RequestQueue _instance;

		private readonly VGVector<Request> _queue = new VGVector<Request>();
		private readonly HTTPRequestPerformer _performer = new HTTPRequestPerformer();
		private Request _sending;
		private bool _waitingRetry;

		public static RequestQueue getInstance()
		{
			if (_instance == null)
				_instance = new RequestQueue();
			return _instance;
		}

		public string ServerUrl
		{
			set { _performer.serverUrl = value; }
		}

		public void pushRequest(Request request)
		{
			_queue.push(request);
		}

		/// <summary>
		/// Drops every queued request; a reply still on its way is ignored.
		/// </summary>
		public void clear()
		{
			_queue.Clear();
			_waitingRetry = false;
		}

		/// <summary>
		/// Sends again after a transport error.
		/// </summary>
		public void makeRequest()
		{
			_waitingRetry = false;
		}

		public void tick()
		{
			_performer.tick();
			if (_sending != null && _performer.isReady())
			{
				var request = _sending;
				_sending = null;
				if (_queue.indexOf(request) != -1)
				{
					if (_performer.wasError)
					{
						if (request.respondHandler.showErrors)
							_waitingRetry = true;
						else
							_queue.Remove(request);
						request.respondHandler.onRequestError();
					}
					else
					{
						_queue.Remove(request);
						request.onRespond(_performer.response);
					}
				}
			}
			if (_sending == null && !_waitingRetry)
			{
				_sending = RequestSelector.getNextRequest(_queue);
				if (_sending != null)
					_performer.perform(_sending);
			}
		}
	}
}
