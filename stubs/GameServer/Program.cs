// Stand-in for the game's server machines (game server): starts the load balancer and game server
// stand-in on 127.0.0.1 and runs until it is stopped.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		/// <summary>The port when neither --port nor GAME_SERVER_PORT names one.</summary>
		public const int DefaultPort = 21001;

		/// <summary>
		/// Options: --port N (or GAME_SERVER_PORT; 0 = any free port), --maintenance (or
		/// GAME_SERVER_MAINTENANCE=1): the load balancer answers that the servers are down for maintenance.
		/// </summary>
		public static int Main(string[] _args)
		{
			int port = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out int p) ? p : DefaultPort;
			bool maintenance = Environment.GetEnvironmentVariable("GAME_SERVER_MAINTENANCE") == "1";
			for (int i = 0; i < _args.Length; i++)
			{
				if (_args[i] == "--port" && i + 1 < _args.Length) port = int.Parse(_args[++i]);
				else if (_args[i] == "--maintenance") maintenance = true;
				else
				{
					Console.Error.WriteLine("usage: GameServer [--port N] [--maintenance]");
					return 2;
				}
			}
			Server server = new Server(port, Path.Combine(AppContext.BaseDirectory, "Resources"));
			server.Maintenance = maintenance;
			server.Start();
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
