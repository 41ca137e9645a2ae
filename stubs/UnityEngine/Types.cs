// Stands in for the Unity engine: vectors, colours, time, screen, saved settings, scene loading
// and sound, with only the members that the game's scripts and example/ call. Nothing is drawn
// and no sound is played.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		// Moves current toward target by at most maxDistanceDelta.
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta) {
				return target;
			}
			return current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	// Keeps only the Euler angles; nothing is drawn, so nothing is turned.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color operator + (Color x, Color y)
		{
			return new Color (x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
		}

		// Colours compare with a small tolerance, as in Unity.
		public static bool operator == (Color x, Color y)
		{
			float dr = x.r - y.r, dg = x.g - y.g, db = x.b - y.b, da = x.a - y.a;
			return dr * dr + dg * dg + db * db + da * da < 9.99999944E-11f;
		}

		public static bool operator != (Color x, Color y)
		{
			return !(x == y);
		}

		public override bool Equals (object o)
		{
			return o is Color c && this == c;
		}

		public override int GetHashCode ()
		{
			return (r, g, b, a).GetHashCode ();
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Mathf
	{
		public static float Abs (float f)
		{
			return Math.Abs (f);
		}

		public static int Max (int a, int b)
		{
			return Math.Max (a, b);
		}

		public static float Min (float a, float b)
		{
			return Math.Min (a, b);
		}
	}

	public static class Time
	{
		// Every frame is 1/60 s.
		public static float deltaTime = 1f / 60;
	}

	public static class Screen
	{
		public static int width = 360;
		public static int height = 575;
	}

	// Kept in the file that Engine.prefsPath names; a missing key reads 0.
	public static class PlayerPrefs
	{
		public static int GetInt (string key)
		{
			int value;
			return Engine.current.Prefs ().TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			Engine.current.Prefs () [key] = value;
			Engine.current.SavePrefs ();
		}
	}

	public static class Application
	{
		// At the end of the frame every object not kept is destroyed and the scene is built.
		public static void LoadLevel (string name)
		{
			Engine.current.Load (name);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AudioSource : Behaviour
	{
		public void Play ()
		{
		}
	}

	public class Renderer : Component
	{
	}

	public class RectOffset
	{
		public int left;
		public int right;
	}
}
