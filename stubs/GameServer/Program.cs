// Stand-in for the game server and the login web service: one console program on 127.0.0.1 that keeps
// the players' state in memory, seeded from the game's own tables and _config (Resources/ beside the program).
//   dotnet run --project stubs/GameServer [-- GAME_PORT [WEB_PORT]]
// The ports also come from $GAME_SERVER_PORT and $GAME_WEB_PORT; defaults 7001 (TCP, game protocol) and
// 7080 (HTTP, the login pages).
using System;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int gamePort = Port(args, 0, "GAME_SERVER_PORT", 7001);
            int webPort = Port(args, 1, "GAME_WEB_PORT", 7080);
            // The game's tuning values (GameEnum) as the client has them, from _config.
            GameEnum.LoadConfig();
            World world = new World(new Tables(), gamePort);
            new LoginWeb(world, webPort).Start();
            Console.WriteLine("login web: http://127.0.0.1:" + webPort + "/   game server: 127.0.0.1:" + gamePort);
            new GameListener(world, gamePort).Run();
            return 0;
        }

        private static int Port(string[] args, int index, string variable, int fallback)
        {
            string text = args.Length > index ? args[index] : Environment.GetEnvironmentVariable(variable);
            int port;
            return int.TryParse(text, out port) ? port : fallback;
        }
    }
}
