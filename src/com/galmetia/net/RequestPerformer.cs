/*
 * Base request sender with no transport of its own. perform records the request, marks its
 * parameters as sent and clears the error flag, while the other methods are empty or report ready.
 */
using com.galmetia.net.requests;
using com.quarevex;
using com.quarevex.events;

namespace com.galmetia.net
{
    public class RequestPerformer : VGEventDispatcher {   
		protected bool _wasError;
		protected Request _request;
		
		/** Longitud total en Bytes de la respuesta a la petición enviada */
		protected int _totalLen = 0;
		
		
        public RequestPerformer():base() {
        }

        public virtual void perform(Request request) {
            _request = request;
            // isSent is what stops RequestSelector from merging later requests into this request's
            // parameters.
            request.parameters.isSent = true;
            _wasError = false;
        }

        public virtual void performWithoutResponse(Request request) {
		}
		
        public virtual void tick() {
        }
		
        public virtual bool wasError {
            get {return _wasError;}
        }
        
        public virtual bool isReady() {
            return true;
        }
    }
}
