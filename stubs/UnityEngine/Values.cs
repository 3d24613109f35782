// Stand-in for the Unity engine (4.x API): values, time, input, saved prefs and the device. Not Unity itself.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		/// <summary>
		/// This comparison is exact; Unity's operator counts vectors less than about 1e-5 apart as
		/// equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) {
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		// Lands on the target exactly once it is within reach.
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float distance = (float) Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
			return distance <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / distance);
		}

		public override string ToString () {
			return FormattableString.Invariant ($"({x:0.0}, {y:0.0}, {z:0.0})");
		}
	}

	public struct Quaternion {
		public static Quaternion identity {
			get { return new Quaternion (); }
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }

		public override string ToString () {
			// Components print in shortest form, such as 1, where Unity prints three decimals, as
			// in 1.000.
			return FormattableString.Invariant ($"RGBA({r}, {g}, {b}, {a})");
		}
	}

	public static class Mathf {
		public static int FloorToInt (float f) {
			return (int) Math.Floor (f);
		}

		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		// The max is exclusive.
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	// Scaled time: with timeScale 0 neither time nor deltaTime moves.
	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Host.keys.Contains (key);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("Error: " + message);
		}
	}

	// Kept in memory.
	public static class PlayerPrefs {
		internal static SortedDictionary<string, int> ints = new SortedDictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	// The device's part prints what it does; a level loads at the end of the frame.
	public static class Application {
		public static void LoadLevel (string name) {
			Host.pending = name;
		}

		public static void Quit () {
			Debug.Log ("Application.Quit");
		}

		public static void OpenURL (string url) {
			Debug.Log ("Application.OpenURL " + url);
		}
	}

	public static class Resources {
		/// <summary>
		/// This does nothing here; Unity frees the assets that nothing still uses.
		/// </summary>
		public static void UnloadUnusedAssets () {
		}
	}
}
