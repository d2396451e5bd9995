// Stand-in server's start: dotnet run --project stubs/Server -- --port 8085 --config src/Resources/Config/word.json (runs until killed).
using System;
using System.Threading;

namespace StubServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 8085;
            string config = "src/Resources/Config/word.json";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--config") config = args[++i];
            }
            StandInServer server = StandInServer.Start(port, config);
            Console.WriteLine("[server] listening on " + server.Url + ", config " + config);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
