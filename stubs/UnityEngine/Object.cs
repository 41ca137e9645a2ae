// Stands in for the Unity engine: objects, components and transforms, with only the members that
// the game's scripts and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal virtual bool IsGone { get { return false; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.IsGone;
			bool bNull = b is null || b.IsGone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return ReferenceEquals (this, o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		// Copies the object and its children; references inside the copy point at the copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			// Only a GameObject can be copied here, so a component passed in fails this cast;
			// Unity clones a component along with its object and returns the cloned component.
			GameObject copy = Copy ((GameObject)original, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.Where (p => p.Key is Component)) {
				// Only public, writable instance fields are carried over to the copy, whereas
				// Unity also copies private fields marked SerializeField.
				foreach (var field in pair.Key.GetType ().GetFields ().Where (f => !f.IsStatic && !f.IsInitOnly)) {
					object value = field.GetValue (pair.Key);
					if (value is Object o && map.ContainsKey (o)) {
						value = map [o];
					} else if (value is Object[] array) {
						Array mapped = (Array)array.Clone ();
						for (int i = 0; i < array.Length; i++) {
							if (array [i] is Object a && map.ContainsKey (a)) {
								mapped.SetValue (map [a], i);
							}
						}
						value = mapped;
					}
					field.SetValue (pair.Value, value);
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Transform t in copy.transform.Tree ()) {
				foreach (Component c in t.gameObject.components) {
					Engine.current.Wake (c);
				}
			}
			return copy;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (original.name, original.transform.GetType ());
			copy.activeSelf = original.activeSelf;
			map [original] = copy;
			map [original.transform] = copy.transform;
			foreach (Component c in original.components.Skip (1)) {
				map [c] = copy.Add ((Component)Activator.CreateInstance (c.GetType (), true));
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, map).transform.SetParent (copy.transform);
			}
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object o)
		{
			Engine.current.Destroy (o);
		}

		/// <summary>
		/// This stub needs a GameObject, whereas Unity also takes a component and keeps that
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad (Object o)
		{
			((GameObject)o).keep = true;
		}

		public static T FindObjectOfType<T> () where T : Component
		{
			return Engine.current.components.OfType<T> ().FirstOrDefault (c => Engine.Runs (c));
		}
	}

	public sealed class GameObject : Object
	{
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }

		internal List<Component> components = new List<Component> ();
		internal bool asset;
		internal bool keep;
		internal bool destroyed;

		public GameObject (string name, params Type[] types)
		{
			this.name = name;
			activeSelf = true;
			Engine.current.objects.Add (this);
			Type transformType = types.Contains (typeof (RectTransform)) ? typeof (RectTransform) : typeof (Transform);
			transform = (Transform)Add ((Component)Activator.CreateInstance (transformType));
			foreach (Type t in types.Where (t => t != transformType)) {
				Engine.current.Wake (Add ((Component)Activator.CreateInstance (t)));
			}
		}

		internal override bool IsGone { get { return destroyed; } }

		internal bool InScene {
			get {
				Transform t = transform;
				while (t.parent != null) {
					t = t.parent;
				}
				return !t.gameObject.asset;
			}
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes here, whereas Unity also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		internal Component Add (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			Engine.current.components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = (T)Add (new T ());
			Engine.current.Wake (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Only active objects of the scene are found, as in Unity.
		public static GameObject Find (string name)
		{
			return Engine.current.objects.FirstOrDefault (go => go.name == name && go.activeInHierarchy && go.InScene);
		}

		public void SendMessage (string methodName)
		{
			foreach (Component c in components.ToList ()) {
				Engine.Call (c, methodName);
			}
		}

		public void BroadcastMessage (string methodName)
		{
			foreach (Transform t in transform.Tree ().ToList ()) {
				t.gameObject.SendMessage (methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal override bool IsGone { get { return gameObject.destroyed; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public void BroadcastMessage (string methodName)
		{
			gameObject.BroadcastMessage (methodName);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		public void StartCoroutine (string methodName)
		{
			Engine.current.StartRoutine (this, (IEnumerator)Engine.Call (this, methodName));
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent { get { return parentTransform; } }
		public int childCount { get { return children.Count; } }

		// The world position is the parent's position plus the local position.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			// This returns the local angles, whereas Unity's rotation is in world space and
			// combines the parents' rotations.
			get { return Quaternion.Euler (localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		// Keeps the world position, as Unity's SetParent does.
		public void SetParent (Transform newParent)
		{
			Vector3 world = position;
			if (parentTransform != null) {
				parentTransform.children.Remove (this);
			}
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add (this);
			}
			position = world;
		}

		public void Rotate (Vector3 eulers)
		{
			localEulerAngles = localEulerAngles + eulers;
		}

		// This transform and all below it.
		internal IEnumerable<Transform> Tree ()
		{
			return new[] { this }.Concat (children.SelectMany (c => c.Tree ()));
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMax = new Vector2 (1, 1);
		public Vector2 offsetMin;
		public Vector2 offsetMax;
	}
}
