// Stand-in for UnityEngine.WWW: a download that finishes by itself (on a worker thread).
using UnityEngine.Networking;

namespace UnityEngine
{
    /// <summary>
    /// Not IDisposable, unlike Unity's WWW, which aborts its request on Dispose.
    /// </summary>
    public class WWW
    {
        private readonly UnityWebRequest _request;

        public WWW(string url)
        {
            _request = UnityWebRequest.Get(url);
            _request.SendWebRequest();
        }

        public bool isDone
        {
            get { return _request.isDone; }
        }

        public string error
        {
            get { return _request.error; }
        }

        public byte[] bytes
        {
            get { return _request.downloadHandler.data; }
        }

        public string text
        {
            get { return _request.downloadHandler.text; }
        }
    }
}
