// The start: does the engine's part for the first scene. It points the engine at the data folder and runs in it (so
// the cache folder that the config names lies there), creates the first scene's object with ClientInitController
// and runs frames, printing each level loaded (the game's own log goes to the console), until the given seconds
// have passed or the game quits.
// usage: Host [--data FOLDER] [--seconds N]
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		private const float FRAME_TIME = 1f / 30f;

		public static int Main(string[] args)
		{
			string dataFolder = "data";
			double seconds = 10;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--data")
				{
					dataFolder = args[i + 1];
				}
				else if (args[i] == "--seconds")
				{
					seconds = double.Parse(args[i + 1], CultureInfo.InvariantCulture);
				}
			}
			dataFolder = Path.GetFullPath(dataFolder);
			if (!Directory.Exists(dataFolder))
			{
				Console.Error.WriteLine("usage: Host [--data FOLDER] [--seconds N]  (no folder " + dataFolder + ")");
				return 2;
			}
			Directory.SetCurrentDirectory(dataFolder);
			Application.dataPath = dataFolder;
			Resources.RootPath = dataFolder;
			Application.onLevelLoaded += delegate(string name)
			{
				Console.WriteLine("level loaded: " + name);
			};

			GameObject first = new GameObject("ClientInit");
			first.AddComponent<ClientInitController>();

			Stopwatch watch = Stopwatch.StartNew();
			while (!Engine.QuitRequested && watch.Elapsed.TotalSeconds < seconds)
			{
				Engine.Tick(FRAME_TIME);
				Thread.Sleep((int)(FRAME_TIME * 1000f));
			}
			Console.WriteLine(Engine.QuitRequested ? "quit" : "stopped after " + seconds + " s");
			return 0;
		}
	}
}
