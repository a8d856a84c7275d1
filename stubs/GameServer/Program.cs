// Stand-in for the game's servers, run on its own: starts the HTTP, room and fight servers on 127.0.0.1 with the
// settings given, prints what it listens on and each message it takes, and runs until stopped.
// Settings: --http PORT (8080, the port LoginViewProxy puts after an editor server label), --room PORT (11001),
// --fight PORT (11002), --new-user, --guide RECORD, --update FOLDER VERSION, --restart.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int httpPort = 8080;
            int roomPort = 11001;
            int fightPort = 11002;
            bool newUser = false;
            string guide = null;
            string updateFolder = null;
            string updateVersion = null;
            bool restart = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--http": httpPort = int.Parse(args[++i]); break;
                    case "--room": roomPort = int.Parse(args[++i]); break;
                    case "--fight": fightPort = int.Parse(args[++i]); break;
                    case "--new-user": newUser = true; break;
                    case "--guide": guide = args[++i]; break;
                    case "--update": updateFolder = args[++i]; updateVersion = args[++i]; break;
                    case "--restart": restart = true; break;
                    default:
                        Console.Error.WriteLine("unknown setting " + args[i]);
                        return;
                }
            }

            using (StandInServer server = new StandInServer(httpPort, roomPort, fightPort))
            {
                server.NewUser = newUser;
                if (guide != null)
                {
                    server.Guide = guide;
                }
                server.UpdateFolder = updateFolder;
                server.UpdateVersion = updateVersion;
                server.UpdateRestart = restart;
                server.Log = Console.WriteLine;
                server.Start();
                Console.WriteLine("account and version service: http://127.0.0.1:" + server.HttpPort + "/api/");
                Console.WriteLine("room server: 127.0.0.1:" + server.RoomPort);
                Console.WriteLine("fight server: 127.0.0.1:" + server.FightPort);

                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stop.Set();
                };
                stop.WaitOne();
            }
        }
    }
}
