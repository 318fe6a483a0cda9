// Stands in for the game's server (plain stand-in): the command line of GameServer.Server.
// dotnet run --project stubs/GameServer -- --port 5080 [--version 1.7.83] [--data PATH] [--interstitial COND:VALUE:TIMING[,...]]
//   [--mail IID:QTY[,...]] (mail each new player finds; default 0:1000) [--fail CMD[,...]] (commands answered success "false")
using System;
using System.Linq;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Server server = new Server { Log = Console.Out };
            int port = 5080;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--version": server.Version = args[i + 1]; break;
                    case "--data": server.DataPath = args[i + 1]; break;
                    case "--interstitial":
                        foreach (string c in args[i + 1].Split(','))
                            server.Interstitials.Add(c.Split(':'));
                        break;
                    case "--mail":
                        server.WelcomeMail = args[i + 1].Split(',', StringSplitOptions.RemoveEmptyEntries)
                            .Select(m => Array.ConvertAll(m.Split(':'), int.Parse)).ToList();
                        break;
                    case "--fail":
                        server.Fail.UnionWith(args[i + 1].Split(','));
                        break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            server.Start(port);
            Console.WriteLine("GameServer listening on " + server.Url);
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
