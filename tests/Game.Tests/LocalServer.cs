using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace GameTests
{
    /// <summary>
    /// Listens where the development build sends its requests and answers each with status 1 and
    /// no debug data, recording the request texts.
    /// </summary>
    public sealed class LocalServer
    {
        public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();

        public LocalServer()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:8080/card-game/request/");
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    var context = await listener.GetContextAsync();
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        Requests.Enqueue(reader.ReadToEnd());
                    var reply = new byte[] { 1, 0 };
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            });
        }
    }
}
