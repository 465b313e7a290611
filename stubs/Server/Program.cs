// The server stand-in's start: serves http://localhost:8080/card-game/request until the input
// ends or the process is stopped.
using System;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new GameServer();
            server.Start();
            Console.WriteLine("[server] listening at " + GameServer.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
