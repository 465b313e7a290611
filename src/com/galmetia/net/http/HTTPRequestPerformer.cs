using System.Text;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using UnityEngine.Networking;

namespace com.galmetia.net.http
{
    /// <summary>
    /// Sends one request at a time as an HTTP POST whose body is the parameter list's text, to the
    /// request's own URL when it has one, else to the server URL. tick notices the reply.
    /// </summary>
    public class HTTPRequestPerformer : RequestPerformer
    {
        private UnityWebRequest _webRequest;
        private Pack _response;

        public string serverUrl;

        public override void perform(Request request)
        {
            base.perform(request);
            string url = request.url != string.Empty ? request.url : serverUrl;
            byte[] body = Encoding.UTF8.GetBytes(request.parameters.toString());
            _response = null;
            _webRequest = new UnityWebRequest(url, UnityWebRequest.kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(body));
            _webRequest.uploadHandler.contentType = "text/plain; charset=utf-8";
            _webRequest.SendWebRequest();
        }

        public override void tick()
        {
            if (_webRequest == null || !_webRequest.isDone)
                return;
            _wasError = _webRequest.result != UnityWebRequest.Result.Success;
            if (!_wasError)
                _response = new Pack(_webRequest.downloadHandler.data);
            _webRequest = null;
        }

        public override bool isReady()
        {
            return _webRequest == null;
        }

        /// <summary>
        /// The reply of the last request, when it came back without error.
        /// </summary>
        public Pack response
        {
            get { return _response; }
        }
    }
}
