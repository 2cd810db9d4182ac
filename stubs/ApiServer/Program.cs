// Stand-in for the product's backend API, which can't be had here: starts it on 127.0.0.1.
using System;
using System.Threading;

namespace QuavoVia.ApiStandIn
{
    /// <summary>
    /// mono QuavoVia.ApiServer.exe [--port N] [--data FILE] [--outbox FILE] [--commit-delay SECONDS]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = ApiServer.DefaultPort;
            string dataPath = null, outboxPath = null;
            double commitDelay = -1;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": dataPath = args[i + 1]; break;
                    case "--outbox": outboxPath = args[i + 1]; break;
                    case "--commit-delay": commitDelay = double.Parse(args[i + 1]); break;
                    default: Console.Error.WriteLine("Unknown option " + args[i]); return 2;
                }
            }
            ApiStore store = ApiStore.Load(dataPath);
            store.OutboxPath = outboxPath ?? store.OutboxPath;
            if (commitDelay >= 0)
            {
                store.CommitDelay = TimeSpan.FromSeconds(commitDelay);
            }
            ApiServer server = new ApiServer(store, port);
            server.Start();
            Console.WriteLine("QuavoVia API stand-in on " + server.BaseUrl + " (params: " + server.BaseUrl + "/apiclients/get-params), 2FA mail to " + store.OutboxPath);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
