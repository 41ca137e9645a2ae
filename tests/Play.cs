using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Runs a player of the example in-process: a frame after each command, as the program does.
public static class Play
{
	public static string server = "http://127.0.0.1:9";

	public static Player Start (string prefs, params string[] commands)
	{
		Player player = new Player (prefs, server, new StringWriter ());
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
