// Stand-in for the game's login and game server: starts it on 127.0.0.1 (port from the first argument, GAMESERVER_PORT, or 18110), runs the commands typed on standard input (Server.Command) and runs until stopped.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = Server.DefaultPort;
            string arg = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAMESERVER_PORT");
            if (!string.IsNullOrEmpty(arg) && !int.TryParse(arg, out port))
            {
                Console.Error.WriteLine("usage: GameServer [port]");
                return 2;
            }

            Server server = new Server();
            server.Verbose = Environment.GetEnvironmentVariable("GAMESERVER_VERBOSE") == "1";
            server.Start(port);
            new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    string reply = server.Command(line);
                    if (reply != "")
                        Console.WriteLine("[GameServer] " + reply);
                }
            }) { IsBackground = true, Name = "GameServer.Commands" }.Start();

            ManualResetEventSlim stop = new ManualResetEventSlim(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
            stop.Wait();
            server.Stop();
            return 0;
        }
    }
}
