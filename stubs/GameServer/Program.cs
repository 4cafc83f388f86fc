// Stand-in for the game's server: the game's real server is not part of this project. This console
// program listens on 127.0.0.1 and answers the client from a reply script; with --files it also serves a folder
// as the asset and package server stand-in (FileServer).
// usage: GameServer --port N --script FILE [--files FOLDER --files-port N]
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = -1;
			string scriptPath = null;
			string files = null;
			int filesPort = 0;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port")
				{
					port = int.Parse(args[i + 1]);
				}
				else if (args[i] == "--script")
				{
					scriptPath = args[i + 1];
				}
				else if (args[i] == "--files")
				{
					files = args[i + 1];
				}
				else if (args[i] == "--files-port")
				{
					filesPort = int.Parse(args[i + 1]);
				}
			}
			if (port < 0 || scriptPath == null)
			{
				Console.Error.WriteLine("usage: GameServer --port N --script FILE [--files FOLDER --files-port N]");
				return 2;
			}
			Server server = new Server(port, ReplyScript.Load(scriptPath), Console.Out);
			server.Start();
			Console.WriteLine("game server stand-in listening on 127.0.0.1:" + server.Port);
			if (files != null)
			{
				FileServer fileServer = new FileServer(filesPort, files, Console.Out);
				fileServer.Start();
				Console.WriteLine("file server stand-in serving " + files + " on 127.0.0.1:" + fileServer.Port);
			}
			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
			{
				e.Cancel = true;
				stop.Set();
			};
			stop.WaitOne();
			server.Stop();
			return 0;
		}
	}
}
