// The Unity player's part: loads scene "main", runs frames 60 a second and carries out the commands
// typed on standard input between two frames (see the README).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives one Engine from standard input: each command runs between two frames, and the frames are
/// paced to real time with the stopwatch and frame count below.
/// </summary>
public class Player
{
	public Engine engine = new Engine ();
	public TextWriter output;
	Stopwatch clock = Stopwatch.StartNew ();
	long frames;

	/// <summary>
	/// The prefs path and scene builders are set before LoadScene because loading "main" builds its
	/// objects and runs their Awake at once.
	/// </summary>
	public Player (string prefsPath, string server, TextWriter output)
	{
		this.output = output;
		engine.prefsPath = prefsPath;
		Scenes.Register (engine, server);
		engine.LoadScene ("main");
	}

	public static void Main ()
	{
		// An environment variable's value, or the fallback when it is unset; int.Parse below
		// throws on a non-numeric size before any scene is built.
		string Setting (string name, string fallback) => Environment.GetEnvironmentVariable (name) ?? fallback;
		Screen.width = int.Parse (Setting ("SCREEN_WIDTH", "360"));
		Screen.height = int.Parse (Setting ("SCREEN_HEIGHT", "575"));
		Player player = new Player (Setting ("PLAYERPREFS", "playerprefs.txt"), Setting ("SERVER_URL", "http://localhost:4567"), Console.Out);
		// The reader thread adds lines here and the main loop takes at most one per frame, so a
		// command never runs in the middle of a frame.
		BlockingCollection<string> lines = new BlockingCollection<string> ();
		// A background thread, so a ReadLine still blocked after "quit" does not keep the process
		// alive.
		new Thread (() => {
			string line;
			while ((line = Console.ReadLine ()) != null) {
				lines.Add (line);
			}
			// Marks the end of input, which lets the loop below stop once every queued line has
			// been taken.
			lines.CompleteAdding ();
		}) { IsBackground = true }.Start ();
		string command;
		// Each pass runs one frame and then at most one command; Do decides whether to go on, and
		// with no command waiting the loop goes on until input has ended and the queue is empty.
		do {
			player.Tick ();
		} while (lines.TryTake (out command) ? player.Do (command) : !lines.IsCompleted);
	}

	// One frame, then a wait that keeps 60 frames a second.
	public void Tick ()
	{
		engine.Frame ();
		frames++;
		// Frame n is due at n * 1000 / 60 ms: after frame 60 that is 1000 ms, so a clock at 980 ms
		// sleeps 20; when behind, it does not sleep, and later frames catch up.
		int ahead = (int)(frames * 1000 / 60 - clock.ElapsedMilliseconds);
		if (ahead > 0) {
			Thread.Sleep (ahead);
		}
	}

	// Carries out one command; false to quit.
	public bool Do (string line)
	{
		// Bad numbers, missing words, unknown objects and missing components all throw
		// SystemException subclasses; the message is printed and the game goes on.
		try {
			return Command (line);
		} catch (SystemException e) {
			output.WriteLine (e.Message);
			return true;
		}
	}

	bool Command (string line)
	{
		// Set so static engine calls reached through SendMessage or field setters act on this
		// player's engine.
		Engine.current = engine;
		// Split on single spaces, so doubled spaces give empty words and the command fails to
		// match.
		string[] words = line.Trim ().Split (' ');
		if (words [0] == "quit") {
			return false;
		} else if (words [0] == "wait") {
			// Runs seconds * 60 paced frames, truncated: "wait 0.5" runs 30 Ticks.
			for (int i = (int)(float.Parse (words [1]) * 60); i > 0; i--) {
				Tick ();
			}
		} else if (words [0] == "show") {
			// Substring(5) skips "show " so a name may hold spaces; with no name, every active
			// root is listed.
			foreach (GameObject go in words.Length > 1 ? new[] { Found (line.Trim ().Substring (5)) } : engine.Roots ().Where (go => go.activeInHierarchy)) {
				Show (go, 0);
			}
		} else if (words [0] == "drag") {
			// Moving both horizontal offsets by the same amount shifts the rect without changing
			// its width.
			RectTransform rt = Found (words [1]).GetComponent<RectTransform> ();
			rt.offsetMin.x += float.Parse (words [2]);
			rt.offsetMax.x += float.Parse (words [2]);
		} else if (words.Length > 1 && words [1] == "=") {
			Found (words [0]).GetComponent<InputField> ().text = line.Substring (line.IndexOf ('=') + 1).Trim ();
		} else if (words.Length == 2) {
			Found (words [0]).SendMessage (words [1]);
		} else if (line.Trim ().Length > 0) {
			output.WriteLine ("unknown command: " + line);
		}
		return true;
	}

	// An object by name; "ArmorList/3" is child 3 of ArmorList, counting from 0.
	GameObject Found (string name)
	{
		// The first segment is found by name, and each further segment is parsed as a child index;
		// a failed Find skips the loop and throws below.
		string[] path = name.Split ('/');
		GameObject go = GameObject.Find (path [0]);
		for (int i = 1; i < path.Length && go != null; i++) {
			go = go.transform.GetChild (int.Parse (path [i])).gameObject;
		}
		if (go == null) {
			throw new ArgumentException ("no active object " + name);
		}
		return go;
	}

	// An indented line for each active object: what a player would see of it.
	void Show (GameObject go, int depth)
	{
		// Two spaces of indent for each level of depth.
		string line = new string (' ', depth * 2) + go.name;
		Text text = go.GetComponent<Text> ();
		if (text != null) {
			// End newlines are trimmed and inner ones shown as " / ", so each object stays on one
			// line.
			line += " \"" + text.text.Trim ('\n').Replace ("\n", " / ") + "\" size " + text.fontSize;
		}
		if (go.GetComponent<InputField> () != null) {
			line += " [" + go.GetComponent<InputField> ().text + "]";
		}
		if (go.GetComponent<Image> () != null) {
			line += " " + go.GetComponent<Image> ().color;
		}
		Behaviour button = go.GetComponent<Button> ();
		if (button != null && !button.enabled) {
			line += " (disabled)";
		}
		// Bars with a RectTransform show anchorMax as their fill; bars without one, such as the
		// bases' HealthBar, show their scale.
		if (go.name.EndsWith ("Bar")) {
			RectTransform rt = go.GetComponent<RectTransform> ();
			line += rt != null ? " fill " + rt.anchorMax : " scale " + go.transform.localScale;
		}
		// Scroll lists show their horizontal offsets, which the drag command changes.
		if (go.GetComponent<ScrollListScale> () != null || go.GetComponent<PartsScrollScale> () != null) {
			RectTransform rt = go.GetComponent<RectTransform> ();
			line += " from " + rt.offsetMin.x + " to " + rt.offsetMax.x;
		}
		// The world position is printed only when the local position is off the parent's origin.
		if (go.transform.localPosition.x != 0 || go.transform.localPosition.y != 0) {
			line += " at " + go.transform.position;
		}
		output.WriteLine (line);
		// Children are filtered by their own active flag only.
		Transform[] children = Enumerable.Range (0, go.transform.childCount).Select (i => go.transform.GetChild (i)).Where (t => t.gameObject.activeSelf).ToArray ();
		for (int i = 0; i < children.Length; i++) {
			// A run of same-named leaves (the field's tiles) is one line.
			int run = 1;
			// Counts how many following siblings are childless leaves with the same name as this
			// one.
			while (i + run < children.Length && children [i + run].name == children [i].name && children [i + run].childCount == 0 && children [i].childCount == 0) {
				run++;
			}
			// Five tiles print one line "Tile x5 from … to …" and i then skips the other four;
			// runs of one or two reset run to 1 and are shown one by one.
			if (run > 2) {
				output.WriteLine (new string (' ', depth * 2 + 2) + children [i].name + " x" + run + " from " + children [i].position + " to " + children [i + run - 1].position);
			} else {
				run = 1;
				Show (children [i].gameObject, depth + 1);
			}
			i += run - 1;
		}
	}
}
