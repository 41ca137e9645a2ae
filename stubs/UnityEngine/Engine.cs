// Stands in for the Unity engine: the player loop that builds scenes and runs the scripts' Awake,
// Start and Update, coroutines, Destroy and scene loads. No rendering, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Engine
	{
		// The running game that static engine calls (Instantiate, PlayerPrefs, ...) act on.
		public static Engine current;

		// A builder for each scene name; it makes the scene's objects and sets their fields.
		public Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public string prefsPath = "playerprefs.txt";
		float time;

		internal List<GameObject> objects = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool building;
		List<Object> destroyQueue = new List<Object>();
		List<Routine> routines = new List<Routine>();
		string levelToLoad;
		Dictionary<string, int> prefs;

		class Routine
		{
			public Component owner;
			public IEnumerator body;
			public float resumeAt;
		}

		public Engine ()
		{
			current = this;
		}

		public void LoadScene (string name)
		{
			current = this;
			foreach (GameObject go in Roots ().Where (go => !go.keep)) {
				Destroy (go);
			}
			EndOfFrame ();
			building = true;
			scenes [name] ();
			building = false;
			foreach (Component c in components.ToList ()) {
				Wake (c);
			}
		}

		// One frame: Start for what has not started, Update, coroutines, then Destroy and loads.
		public void Frame ()
		{
			current = this;
			for (int i = 0; i < components.Count; i++) {
				Component c = components [i];
				if (!c.started && Runs (c)) {
					Wake (c);
					c.started = true;
					Call (c, "Start");
				}
			}
			for (int i = 0; i < components.Count; i++) {
				if (components [i].started && Runs (components [i])) {
					Call (components [i], "Update");
				}
			}
			time += Time.deltaTime;
			foreach (Routine r in routines.ToList ()) {
				if (!Runs (r.owner)) {
					routines.Remove (r);
				} else if (time >= r.resumeAt) {
					Step (r);
				}
			}
			EndOfFrame ();
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				LoadScene (name);
			}
		}

		// The active objects of the scene that have no parent, in the order they were made.
		public IEnumerable<GameObject> Roots ()
		{
			return objects.Where (go => go.transform.parent == null && go.InScene);
		}

		// Marks an object as an asset (a prefab): no scene holds it, so its scripts never run.
		public static GameObject Asset (GameObject go)
		{
			go.asset = true;
			return go;
		}

		internal void Load (string name)
		{
			levelToLoad = name;
		}

		internal void Destroy (Object o)
		{
			if (!destroyQueue.Contains (o)) {
				destroyQueue.Add (o);
			}
		}

		internal void StartRoutine (Component owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}

		void Step (Routine r)
		{
			if (!r.body.MoveNext ()) {
				routines.Remove (r);
			} else if (r.body.Current is WaitForSeconds w) {
				r.resumeAt = time + w.seconds;
			}
		}

		void EndOfFrame ()
		{
			List<Object> gone = destroyQueue;
			destroyQueue = new List<Object> ();
			foreach (Object o in gone) {
				GameObject go = o as GameObject;
				if (go == null) {
					continue;
				}
				go.transform.SetParent (null);
				foreach (Transform t in go.transform.Tree ()) {
					t.gameObject.destroyed = true;
					foreach (Component c in t.gameObject.components) {
						Call (c, "OnDestroy");
					}
				}
			}
			if (gone.Count > 0) {
				objects.RemoveAll (go => go.destroyed);
				components.RemoveAll (c => c.gameObject.destroyed);
			}
		}

		internal void Wake (Component c)
		{
			if (!c.awoken && !building && c.gameObject.activeInHierarchy && c.gameObject.InScene) {
				c.awoken = true;
				Call (c, "Awake");
			}
		}

		internal static bool Runs (Component c)
		{
			return c.gameObject.activeInHierarchy && c.gameObject.InScene && !c.gameObject.destroyed
				&& (!(c is Behaviour) || ((Behaviour)c).enabled);
		}

		// Calls a parameterless method of that name, private ones included, as the engine does.
		internal static object Call (Component c, string method)
		{
			for (Type t = c.GetType (); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) {
					try {
						return m.Invoke (c, null);
					} catch (TargetInvocationException e) {
						Console.Error.WriteLine (c.GetType ().Name + "." + method + ": " + e.InnerException);
						return null;
					}
				}
			}
			return null;
		}

		internal Dictionary<string, int> Prefs ()
		{
			if (prefs == null) {
				prefs = new Dictionary<string, int> ();
				if (File.Exists (prefsPath)) {
					foreach (string line in File.ReadAllLines (prefsPath)) {
						string[] kv = line.Split ('=');
						prefs [kv [0]] = int.Parse (kv [1]);
					}
				}
			}
			return prefs;
		}

		internal void SavePrefs ()
		{
			File.WriteAllLines (prefsPath, prefs.Select (kv => kv.Key + "=" + kv.Value));
		}
	}
}
