/*
 * Collects notes about problems with earlier requests so they can be reported with a later one.
 * The last error code, last duration and start time are static, so they carry over between
 * instances, while each instance has its own list of notes. The expected cycle is
 * prepareNewRequest before sending, then processErrorCode on failure or serverResponded on
 * success.
 */
using com.quarevex;
using com.quarevex.util;

namespace com.galmetia.net.requests
{
    public class RequestProblemsInfo : VGObject {
        public const int LONG_REQUEST_DURATION = 2000;

        private static int _previousError = -1;
        private static int _previousDuration = -1;
        private static int _requestStartTime;
        private VGVector<string> _errors;        

        public RequestProblemsInfo() {
            _errors = new VGVector<string>();
        }

        public void recordError(string description, int error = -1) {
            if (error != -1) {
                // Produces description:error; for example, recordError("LONG_REQ", 2500) stores
                // LONG_REQ:2500.
                _errors.push(StringUtil.concat(description, StringUtil.concat(":", StringUtil.intToString(error))));
            } else {
                _errors.push(description);
            }
        }

        public bool hasProblems() {
            return _errors.getLength() > 0;
        }

        /// <summary>
        /// Joins the notes with commas and returns an empty string when there are none.
        /// </summary>
        public string problemsDescription() {
            string result = string.Empty;
            foreach(string error in _errors) {
                if(result != string.Empty) {
                    result = StringUtil.concat(result, ",");
                }
                result = StringUtil.concat(result, error);
            }
            return result;
        }
        
        public void processErrorCode(int error) {
            _previousError = error;
            _previousDuration = VGSystem.getTimer() - _requestStartTime;
        }

        /// <summary>
        /// Turns the previous attempt's outcome into notes: the error code, and any duration above
        /// LONG_REQUEST_DURATION, such as 2500 against 2000. The error is then cleared and the
        /// start time restamped, while the duration is left as it is.
        /// </summary>
        public void prepareNewRequest() {
            if (_previousError != -1) {
                recordError("ErrorCode", _previousError);
            }            
            if (_previousDuration > LONG_REQUEST_DURATION) {
                recordError("LONG_REQ", _previousDuration);
            }
            _previousError = -1;
            _requestStartTime = VGSystem.getTimer();
        }

        public void serverResponded() {
            _previousError = -1;
            // Notes are cleared before the duration is recorded, so the next prepareNewRequest
            // still reports a slow request that succeeded.
            _errors.splice(0, _errors.getLength());
            _previousDuration = VGSystem.getTimer() - _requestStartTime;
        }
    }
}
