/*
 * Base for server actions. perform wraps the parameters in a Request and queues it, and the
 * response returns through onRespond. The first byte of the response is the status; for client
 * actions a debug flag and an optional debug block follow. The rest goes to onComplete,
 * onCustomMessage or the failure path. Failure statuses map to error codes shown through App, and
 * showing one clears the request queue; transport errors map to network or connection errors
 * instead.
 */
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using com.quarevex;
using com.quarevex.net;
using com.galmetia.app.common;

namespace com.galmetia.net
{
	public class MAction : VGObject, RespondHandler {
		public const int CUSTOM_MESSAGE = 0;
		public const int MESSAGE_OK = 1;
		public const int MESSAGE_NO = 2;
		public const int processOK = MESSAGE_OK;
		
		/** Si una petición debe ser tratada con prioridad será añadida a la 
		 * lista de peticiones adelante de la que se está procesando actualmente */
		protected bool _isPriority = false;
		
		/** Tiempo en milisegundos en el que caducará una petición o 0 para que no caduque. 
		 * Cuando una petición caduca será eliminada antes de ser procesada el próximo tick*/ 
		protected const int _expiration = 0;
		
		/// <summary>
		/// When true, onRespond expects a serialization-debug flag after the status byte.
		/// </summary>
		protected bool _isClientAction = true;
		
		/** Determina si las respuestas con error a esta petición serán mostradas o no */
		protected bool _showErrors = true;

		public bool showErrors {
			get { return _showErrors; }
		}
		
		public MAction() {
		}

		protected virtual void perform(RequestParameterList parameters) {
			// _expiration is 0, so the request gets no creation time stamp and the selector never
			// expires it.
			var request = new Request(parameters, _isPriority, _expiration, this, isNoResponse());
			var specialUrl = getSpecialUrl();
			if (specialUrl != string.Empty) {
				request.url = specialUrl;
			}
			
			RequestQueue.getInstance().pushRequest(request);
		}

		public void onRespond(Request request) {
			Pack pack = request.respond;
            // An empty response gives status -1, which processRespond sends to processFailure.
            int status = pack.bytesAvailable > 0 ? pack.getByte() : -1;

            // The debug data is read before processRespond, so the payload readers start after it.
            // SerializationDebug.enabled is static and is set from every such response.
            if (_isClientAction && pack.bytesAvailable > 0) {
                SerializationDebug.enabled = (pack.getBoolean());
                if (SerializationDebug.enabled) {
                    SerializationDebug debug = new SerializationDebug();
                    debug.readSerializationDebugInfo(pack);
                }
            } 
            
			processRespond (status, pack, request);
        }

		private void traceSerialization(SerializationDebug debug) {
		}
		
        protected virtual void onComplete(Pack pack, RequestParameterList parameters) {
        }
		
        protected virtual void onCustomMessage(string text, RequestParameterList parameters) {
        }
		
		protected virtual void processRespond(int status, Pack pack, Request request) {
			if (status == MAction.MESSAGE_OK)
			{
				onComplete(pack, request.parameters);
			}
			else if (status == MAction.CUSTOM_MESSAGE) {
				string text = pack.getUTF();
				onCustomMessage(text, request.parameters);
			}
			else {
				VGSystem.log("ERROR MAKING ACTION!");
				VGSystem.log(getClassName() + ": Status: " + status);
				processFailure(status, request.parameters, pack);
			}
		}
		
		public void onRequestError() {
			int error;
			if (!NetworkInfo.isInternetConnection()) {
			  error = ErrorCode.NETWORK_UNAVAILABLE;
			}
			else {
			  error = ErrorCode.CONNECTION_ERROR;
			
			}
			
			if (_showErrors)
			{
			  App.instance().showError(error);
			}
		}
		
        protected virtual int onFail(int status, RequestParameterList parameters, Pack pack) {
			return status;
		}
		
		/// <summary>
		/// Example: status 3 sets SYNC_ERROR and rewrites the status to MESSAGE_OK, and status 4
		/// rewrites it to MESSAGE_NO; onFail and showError receive these rewritten values. onFail
		/// runs for every status, but its return value counts only for statuses the switch did not
		/// handle. For FAIL (2) the default onFail returns 2, which is not MESSAGE_OK, so
		/// SERVER_ERROR is shown with status 2. An override that returns MESSAGE_OK suppresses the
		/// error.
		/// </summary>
		protected virtual void processFailure(int status, RequestParameterList parameters, Pack pack) {
			int mainError = -1;
			bool statusProcessed = true;
			
			
			switch (status) {
				case ResponseCode.CUSTOM_MESSAGE:
					mainError = ErrorCode.SERVER_MAINTANCE;
					break;
				case ResponseCode.SYNC_ERROR:
					mainError = ErrorCode.SYNC_ERROR;
					status = MESSAGE_OK;
					break;
				case ResponseCode.SYNC_ERROR_FORCE_RELOAD:
					mainError = ErrorCode.SYNC_ERROR;
					status = MESSAGE_NO;
					break;
				case ResponseCode.NEED_TO_UPDATE_CLIENT:
				case ResponseCode.NEED_TO_UPDATE_CLIENT_OLD:
					mainError = ErrorCode.UPDATE_NEEDED;
					break;
				default:
					statusProcessed = false;    
					break;
			}
			
			var failStatus = onFail (status, parameters, pack);			
			if (!statusProcessed) {
				status = failStatus;
				if (status != MESSAGE_OK) {
					mainError = ErrorCode.SERVER_ERROR;
				}
			}
			
			// Any shown error empties the whole request queue, not only this action's request.
			if (mainError != -1 && _showErrors) {
				// in case the client is out of date, then no more requests will be done
				RequestQueue.getInstance().clear();
				App.instance().showError(mainError, status);
			}
		}
		
        protected virtual bool isNoResponse() {
			return false;
		}
        
		protected virtual string getSpecialUrl() {
			return string.Empty;
		}
	}
}
