using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Runs a player of the example in-process: a frame after each command, as the program does.
public static class Play
{
	public static string server = StartServer ();

	// The server stand-in on a free port, stopped when the tests end.
	static string StartServer ()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists (Path.Combine (dir, "stubs/server/server.js"))) {
			dir = Path.GetDirectoryName (dir);
		}
		ProcessStartInfo start = new ProcessStartInfo ("node", "server.js") { WorkingDirectory = Path.Combine (dir, "stubs/server"), RedirectStandardOutput = true };
		start.Environment ["PORT"] = "0";
		Process node = Process.Start (start);
		AppDomain.CurrentDomain.ProcessExit += (s, e) => node.Kill ();
		return "http://127.0.0.1:" + node.StandardOutput.ReadLine ().Split (' ') [2];
	}

	// Ends the players of earlier tests, so that their sockets leave the server.
	public static void QuitAll ()
	{
		foreach (Player player in players) {
			player.engine.scenes ["quit"] = () => {};
			player.engine.LoadScene ("quit");
		}
		players.Clear ();
		Thread.Sleep (100);
	}

	// Runs frames of the players until the condition holds.
	public static void Until (Func<bool> condition, params Player[] players)
	{
		for (int i = 0; !condition (); i++) {
			Assert.True (i < 5000, "timed out");
			foreach (Player player in players) {
				player.engine.Frame ();
			}
			Thread.Sleep (1);
		}
	}

	public static T Find<T> (Player player, string name)
	{
		Engine.current = player.engine;
		return GameObject.Find (name).GetComponent<T> ();
	}

	static List<Player> players = new List<Player> ();

	public static Player Start (string prefs, params string[] commands)
	{
		Player player = new Player (prefs, server, new StringWriter ());
		players.Add (player);
		player.engine.Frame ();
		Do (player, commands);
		return player;
	}

	public static void Do (Player player, params string[] commands)
	{
		foreach (string command in commands) {
			player.Do (command);
			player.engine.Frame ();
		}
	}

	public static string Show (Player player, string name)
	{
		StringWriter output = new StringWriter ();
		player.output = output;
		player.Do ("show " + name);
		return output.ToString ();
	}

	public static string Prefs (string text)
	{
		string path = Path.GetTempFileName ();
		File.WriteAllText (path, text);
		return path;
	}
}
