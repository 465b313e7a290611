// Stand-in for UnityEngine.Networking.UnityWebRequest and its handlers: real HTTP through
// HttpClient (file:// URLs read the file), finished on a worker thread.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        private static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError,
            DataProcessingError
        }

        public string url;
        public string method = kHttpVerbGET;
        public UploadHandler uploadHandler;
        public DownloadHandler downloadHandler;
        public int timeout;

        private UnityWebRequestAsyncOperation _operation;

        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; }

        public bool isDone
        {
            get { return _operation != null && _operation.isDone; }
        }

        public bool isNetworkError
        {
            get { return result == Result.ConnectionError; }
        }

        public bool isHttpError
        {
            get { return result == Result.ProtocolError; }
        }

        public UnityWebRequest()
        {
        }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
            : this(url, method)
        {
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string url)
        {
            return new UnityWebRequest(url, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            _operation = new UnityWebRequestAsyncOperation(this);
            result = Result.InProgress;
            Task.Run(Perform);
            return _operation;
        }

        private async Task Perform()
        {
            try
            {
                byte[] body;
                if (url.StartsWith("file://", StringComparison.Ordinal))
                {
                    body = File.ReadAllBytes(new Uri(url).LocalPath);
                    responseCode = 200;
                }
                else
                {
                    var message = new HttpRequestMessage(new HttpMethod(method), url);
                    if (uploadHandler != null)
                    {
                        message.Content = new ByteArrayContent(uploadHandler.data);
                        if (uploadHandler.contentType != null)
                            message.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                    }
                    // A timeout of zero falls back to the shared client's 30-second limit in this
                    // stub, unlike Unity, where zero means no timeout.
                    using (var cancel = new System.Threading.CancellationTokenSource(
                        timeout > 0 ? TimeSpan.FromSeconds(timeout) : _client.Timeout))
                    using (var response = await _client.SendAsync(message, cancel.Token))
                    {
                        responseCode = (long)response.StatusCode;
                        body = await response.Content.ReadAsByteArrayAsync();
                    }
                }
                if (downloadHandler != null)
                    downloadHandler.Receive(url, body);
                if (responseCode >= 400)
                {
                    result = Result.ProtocolError;
                    error = "HTTP/1.1 " + responseCode;
                }
                else
                {
                    result = Result.Success;
                }
            }
            catch (Exception e)
            {
                result = Result.ConnectionError;
                error = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host (" + e.Message + ")";
            }
            _operation.Finish();
        }

        /// <summary>
        /// Dispose does nothing in this stub, unlike Unity, which frees the request and by default
        /// its upload and download handlers.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; private set; }

        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
        }
    }

    public class UploadHandler
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }
    }

    public class DownloadHandler
    {
        private byte[] _data;

        public byte[] data
        {
            get { return _data; }
        }

        public string text
        {
            get { return _data == null ? null : System.Text.Encoding.UTF8.GetString(_data); }
        }

        internal virtual void Receive(string url, byte[] body)
        {
            _data = body;
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        private AssetBundle _bundle;

        internal override void Receive(string url, byte[] body)
        {
            base.Receive(url, body);
            // The downloaded bytes are kept but not read as a bundle in this stub: the content is
            // a placeholder named after the URL's file name, unlike Unity, which builds the bundle
            // from the data.
            _bundle = AssetBundle.Placeholder(Path.GetFileName(new Uri(url).LocalPath));
        }

        public static AssetBundle GetContent(UnityWebRequest request)
        {
            var handler = request.downloadHandler as DownloadHandlerAssetBundle;
            return handler == null ? null : handler._bundle;
        }
    }

    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string url)
        {
            return new UnityWebRequest(url, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(), null);
        }

        /// <summary>
        /// The hash is ignored in this stub, unlike Unity, which uses it for the bundle cache.
        /// </summary>
        public static UnityWebRequest GetAssetBundle(string url, Hash128 hash)
        {
            return GetAssetBundle(url);
        }
    }
}
