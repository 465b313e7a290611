/*
 * One queued server call. It carries the parameter list, priority, expiration, an optional URL
 * override, a no-cache value and the handler to notify. The transport delivers the response
 * through onRespond, which stores the response pack and at once calls the handler; the handler
 * reads the pack back through respond.
 */
using com.galmetia.utils.serialization;
using com.quarevex;
using com.quarevex.events;

namespace com.galmetia.net.requests
{
	public class Request : VGEventDispatcher {
		private string _url = string.Empty;
		private RequestParameterList _parameters;
		private bool _priority;
		private int _timeCreated;
		private int _expiration;
		private Pack _pack;
		private RespondHandler _respondHandler;
		private int _noCache;
		private bool _isNoNeedResponse;
		private RequestProblemsInfo _problemsInfo;
		

		public Request(RequestParameterList parameters, bool priority, int expiration, RespondHandler respondHandler, bool isNoNeedResponse = false) {
			_parameters = parameters;
			_priority = priority;
			// An expiration of 0 leaves both fields at 0, which RequestSelector treats as never
			// expiring. Otherwise the creation time is stamped, and the request expires after
			// timeCreated plus expiration.
			if (expiration != 0) {
				_expiration = expiration;
				_timeCreated = VGSystem.getTimer();
			}
			_respondHandler = respondHandler;
			_isNoNeedResponse = isNoNeedResponse;
		}

		public void onRespond(Pack respondData) {
			// Stored first because the handler reads it through respond.
			_pack = respondData;
			_respondHandler.onRespond(this);
		}

		public RequestProblemsInfo problemsInfo {
			get { return _problemsInfo; }
			set { _problemsInfo = value; }
		}

		public RequestParameterList parameters {
			get { return _parameters;}
		}

		public bool priority {
			get {return _priority;}
		}

		public int timeCreated {
			get { return _timeCreated;}
		}

		public int expiration {
			get { return _expiration;}
		}
		
		public string url {
			get {return _url;}
			set {_url = value;}
		}

		public Pack respond	{
			get {return _pack;}
		}

		public int noCache 	{
			get {return _noCache;}
			set {_noCache = value;}
		}

		internal RespondHandler respondHandler {
			get {return _respondHandler;}
		}

		public bool isNoNeedResponse {
			get {return _isNoNeedResponse;}
		}

	}
}
