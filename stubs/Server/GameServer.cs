// Stand-in for the game's server: answers the client's requests at
// http://localhost:8080/card-game/request from the state it keeps in memory. A request is the
// "k=v&..." text the client's queue sends; a reply is [status][debug flag 0][payload] in the
// game's own Pack.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using com.galmetia.loader;
using com.galmetia.utils.serialization;
using com.quarevex.data;
using core.online.auth.actions;
using game.actions;
using game.data;

namespace Server
{
    public partial class GameServer
    {
        public const string Url = "http://localhost:8080/card-game/request/";

        public const int OK = 1;
        public const int PLAYER_DELETED = 13;

        private readonly Dictionary<string, Func<Request, Pack>> _actions = new Dictionary<string, Func<Request, Pack>>();
        private readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>();
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private readonly Random _random = new Random();
        private readonly object _lock = new object();
        private HttpListener _listener;
        private int _lastId;
        private long _lastSerial;

        /// <summary>
        /// A request's parameters and, once found, its account.
        /// </summary>
        public class Request
        {
            public readonly Dictionary<string, string> Parameters = new Dictionary<string, string>();
            public Account Account;

            public string this[string key]
            {
                get { string value; return Parameters.TryGetValue(key, out value) ? value : ""; }
            }

            public int Int(string key)
            {
                return int.Parse(this[key], System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Thrown by an action to answer with a failure status.
        /// </summary>
        public class Failure : Exception
        {
            public readonly int Status;
            public readonly Pack Payload;

            public Failure(int status, Pack payload = null) : base("status " + status)
            {
                Status = status;
                Payload = payload;
            }
        }

        public GameServer()
        {
            _actions["dbgl"] = DebugLog;
            _actions[RENVARELActions.RALLEDOR_GUEST_LOGIN] = GuestLogin;
            _actions[AuthenticationActions.LOAD_PLAYER] = LoadPlayer;
            _actions[AuthenticationActions.REGISTER_USER] = RegisterUser;
            _actions[RENVARELActions.FINISH_TUTORIAL] = FinishTutorial;
            RegisterLoginActions();
            RegisterBotTesterActions();
            RegisterLobbyActions();
            RegisterDynamicLinkActions();
            RegisterBattleActions();
        }

        /// <summary>
        /// The catalogue from Assets/cop.dat, read with the game's own parser when the first request
        /// comes (once per process: a game in the same process has read it by then and shares it).
        /// </summary>
        private static void LoadCatalogue()
        {
            if (RENVARELEngineCOP.instance.cardInfos.Count > 0)
                return;
            var loader = new VGDataLoader();
            loader.load("Assets/cop.dat");
            new RENVARELEngineCOPParser().parse(loader.data);
        }

        public long Now
        {
            get { return _clock.ElapsedMilliseconds; }
        }

        public void Start()
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(Url);
            _listener.Start();
            Task.Run(Serve);
        }

        public void Stop()
        {
            _listener.Close();
        }

        private async Task Serve()
        {
            var listener = _listener;
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                byte[] reply;
                lock (_lock)
                    reply = Answer(body);
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The reply bytes to one request text.
        /// </summary>
        public byte[] Answer(string body)
        {
            LoadCatalogue();
            var request = Parse(body);
            string action = request["a"];
            var reply = new Pack();
            try
            {
                Func<Request, Pack> handler;
                if (!_actions.TryGetValue(action, out handler))
                    throw new Failure(17);
                if (request.Parameters.ContainsKey("uk") && action != AuthenticationActions.REGISTER_USER)
                    request.Account = Find(request["uk"]);
                var payload = handler(request);
                reply.putByte(OK).putByte(0);
                if (payload != null)
                    reply.putPack(payload, 0, payload.getLength());
            }
            catch (Failure failure)
            {
                reply.putByte(failure.Status);
                if (failure.Payload != null)
                    reply.putByte(0).putPack(failure.Payload, 0, failure.Payload.getLength());
            }
            Log(action, request, reply);
            return Bytes(reply);
        }

        private static void Log(string action, Request request, Pack reply)
        {
            string detail = action == "dbgl" ? request["m"] : request["uk"];
            Console.WriteLine("[server] " + action + (detail == "" ? "" : " " + detail) + " -> " + (sbyte)Bytes(reply)[0]);
        }

        private static Request Parse(string body)
        {
            var request = new Request();
            foreach (var pair in body.Split('&'))
            {
                int equals = pair.IndexOf('=');
                if (equals > 0)
                    request.Parameters[pair.Substring(0, equals)] = pair.Substring(equals + 1);
            }
            return request;
        }

        public static byte[] Bytes(Pack pack)
        {
            int length = pack.getLength();
            var bytes = new byte[length];
            pack.setPosition(0);
            for (int i = 0; i < length; i++)
                bytes[i] = pack.getUnsignedByte();
            return bytes;
        }

        /// <summary>
        /// The account of a key: its last "-" part is the account's token. An unknown key is a
        /// deleted player (13).
        /// </summary>
        private Account Find(string key)
        {
            Account account;
            if (!_accounts.TryGetValue(Token(key), out account))
                throw new Failure(PLAYER_DELETED);
            return account;
        }

        private static string Token(string key)
        {
            return key.Substring(key.LastIndexOf('-') + 1);
        }

        public int AccountCount
        {
            get { lock (_lock) return _accounts.Count; }
        }

        private Account NewAccount(string token)
        {
            var account = new Account(++_lastId, token ?? NewToken());
            _accounts[account.Token] = account;
            return account;
        }

        private string NewToken()
        {
            var bytes = new byte[12];
            _random.NextBytes(bytes);
            return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
        }

        public long NewSerial()
        {
            return ++_lastSerial;
        }

        private Pack DebugLog(Request request)
        {
            return null;
        }

        /// <summary>
        /// dm_gl: a new guest; the reply's type 2 (user registered) then the key.
        /// </summary>
        private Pack GuestLogin(Request request)
        {
            var reply = new Pack();
            reply.putInt(2);
            NewAccount(null).WriteKey(reply);
            return reply;
        }

        private Pack LoadPlayer(Request request)
        {
            var reply = new Pack();
            request.Account.WritePlayer(reply, Now);
            return reply;
        }

        /// <summary>
        /// ru: registers a player, under the key the client sends when it has one.
        /// </summary>
        private Pack RegisterUser(Request request)
        {
            string key = request["uk"];
            var reply = new Pack();
            NewAccount(key == "" ? null : Token(key)).WriteKey(reply);
            return reply;
        }

        private Pack FinishTutorial(Request request)
        {
            request.Account.TutorialFinished = true;
            return null;
        }
    }
}
