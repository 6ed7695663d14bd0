// Stand-in for the Unity player: creates the first GameObject with the project's start class (GameLauncher), runs the
// engine's frame loop (EngineLoop.Tick) at 30 frames a second and, between frames, carries out the player's commands
// read from stdin (see PlayerInput). It stops on "quit" or when stdin ends and no command is left.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace SharkPlayer
{
	public static class Player
	{
		public const float FrameTime = 1f / 30f;

		/// <summary>The project's engine-side start class (a MonoBehaviour whose Start calls HotFixStart.Start()).</summary>
		public const string StartClass = "GameLauncher";

		/// <summary>Starts the game the way the engine does: the first GameObject carries the start class.</summary>
		public static GameObject Boot()
		{
			Type start = typeof(GfxLogicBrige).Assembly.GetType(StartClass);
			if (start == null)
			{
				Console.Error.WriteLine("the start class " + StartClass + " is not in the build");
				return null;
			}
			GameObject first = new GameObject(StartClass);
			first.AddComponent(start);
			return first;
		}

		public static int Main(string[] args)
		{
			Console.OutputEncoding = System.Text.Encoding.UTF8;
			BlockingCollection<string> lines = new BlockingCollection<string>();
			Thread reader = new Thread(() =>
			{
				string line;
				while ((line = Console.In.ReadLine()) != null) lines.Add(line);
				lines.CompleteAdding();
			});
			reader.IsBackground = true;
			reader.Start();

			PlayerInput input = new PlayerInput(Console.Out);
			if (Boot() == null) return 1;
			Stopwatch clock = Stopwatch.StartNew();
			long frame = 0;
			while (true)
			{
				// carry out the commands that are due, up to the next "wait"
				while (input.WaitFrames == 0)
				{
					string line;
					if (!lines.TryTake(out line))
					{
						if (lines.IsCompleted) input.Quit = true;
						break;
					}
					input.Run(line);
					if (input.Quit) break;
				}
				if (input.Quit) break;
				if (input.WaitFrames > 0) input.WaitFrames--;

				EngineLoop.Tick(FrameTime);
				frame++;
				int sleep = (int)(frame * FrameTime * 1000 - clock.ElapsedMilliseconds);
				if (sleep > 0) Thread.Sleep(sleep);
			}
			input.QuitGame();
			return 0;
		}
	}
}
