// Stand-in for the Unity engine: the host's part (scenes, the frame loop, coroutines, triggers and
// keys), driven by the example and the tests. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
			public string name;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> doomed = new List<GameObject> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static string pending;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static List<Routine> routines = new List<Routine> ();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)> ();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();

		public static IDictionary<string, int> Prefs { get { return PlayerPrefs.ints; } }

		public static void Register (string scene, Action build) {
			scenes[scene] = build;
		}

		// Every object goes and the scene registered under that name is built.
		public static void Load (string scene) {
			if (!scenes.TryGetValue (scene, out Action build)) {
				Debug.LogError ("Level '" + scene + "' is not registered");
				return;
			}
			Clear ();
			Debug.Log ("Loaded level " + scene);
			build ();
		}

		// An empty scene, no prefs, and time at 0, for a test.
		public static void Reset () {
			Clear ();
			PlayerPrefs.ints.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
			pending = null;
			keys.Clear ();
		}

		static void Clear () {
			foreach (GameObject o in objects.ToArray ())
				Remove (o);
			routines.Clear ();
			touching.Clear ();
		}

		public static GameObject Prefab (string name) {
			return new GameObject (name) { inScene = false };
		}

		// The key is down for the next frame.
		public static void Press (KeyCode key) {
			keys.Add (key);
		}

		public static IEnumerable<GameObject> Active () {
			return objects.Where (o => o.activeInHierarchy).ToList ();
		}

		static List<MonoBehaviour> Scripts () {
			return Active ().SelectMany (o => o.components).OfType<MonoBehaviour> ().Where (b => b.enabled).ToList ();
		}

		// One frame in Unity's order: Start for new scripts, the triggers, Update, coroutines, LateUpdate.
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts ().Where (b => !b.started)) {
				script.started = true;
				Call (script, "Start");
			}
			Triggers ();
			foreach (MonoBehaviour script in Scripts ().Where (b => b.started))
				Call (script, "Update");
			foreach (Routine routine in routines.ToArray ()) {
				// Only a destroyed owner ends its coroutines here; in Unity, deactivating the
				// owner's object stops them too.
				if (routine.owner.destroyed)
					routines.Remove (routine);
				else if (Time.time >= routine.wake)
					Advance (routine);
			}
			foreach (MonoBehaviour script in Scripts ().Where (b => b.started))
				Call (script, "LateUpdate");
			keys.Clear ();
			foreach (GameObject o in doomed.ToArray ())
				Remove (o);
			doomed.Clear ();
			if (pending != null) {
				string scene = pending;
				pending = null;
				Load (scene);
			}
		}

		/// <summary>
		/// The removed scripts get no OnDestroy here, unlike Unity, which calls it on the scripts
		/// of a destroyed object.
		/// </summary>
		static void Remove (GameObject o) {
			o.destroyed = true;
			o.components.ForEach (c => c.destroyed = true);
			objects.Remove (o);
			foreach (Transform child in o.transform.children.ToArray ())
				Remove (child.gameObject);
		}

		internal static void Begin (MonoBehaviour owner, IEnumerator body, string name = null) {
			Advance (new Routine { owner = owner, body = body, name = name });
		}

		internal static void Stop (MonoBehaviour owner, string name) {
			routines.RemoveAll (r => r.owner == owner && r.name == name);
		}

		// Runs the coroutine to its next yield; it waits there on scaled time.
		static void Advance (Routine routine) {
			bool more = false;
			try {
				more = routine.body.MoveNext ();
			} catch (Exception e) {
				Debug.LogError (e);
			}
			routines.Remove (routine);
			if (more) {
				routine.wake = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
				routines.Add (routine);
			}
		}

		// Calls a script's method by name, private ones too; an exception is logged and the frame goes on.
		internal static bool Call (Component component, string name, object argument = null) {
			int count = argument == null ? 0 : 1;
			var key = (component.GetType (), name, count);
			if (!methods.TryGetValue (key, out MethodInfo method))
				methods[key] = method = key.Item1.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == count);
			if (!(component is MonoBehaviour) || component.destroyed || method == null)
				return false;
			try {
				method.Invoke (component, argument == null ? null : new[] { argument });
			} catch (Exception e) {
				Debug.LogError (e.InnerException ?? e);
			}
			return true;
		}

		// Pairs of enabled boxes, at least one a trigger, get OnTriggerEnter and OnTriggerExit.
		static void Triggers () {
			// Pairs report here with no Rigidbody at all, unlike Unity, where a trigger contact is
			// reported only when one of the two has a Rigidbody; OnTriggerStay is never sent.
			List<BoxCollider> boxes = Active ().SelectMany (o => o.components).OfType<BoxCollider> ().Where (c => c.enabled).ToList ();
			var now = new HashSet<(BoxCollider, BoxCollider)> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((boxes[i].isTrigger || boxes[j].isTrigger) && Overlap (boxes[i], boxes[j]))
						now.Add ((boxes[i], boxes[j]));
			foreach (var pair in now.Except (touching))
				Send ("OnTriggerEnter", pair.Item1, pair.Item2);
			foreach (var pair in touching.Except (now).Where (p => !p.Item1.destroyed && !p.Item2.destroyed))
				Send ("OnTriggerExit", pair.Item1, pair.Item2);
			touching = now;
		}

		static bool Overlap (BoxCollider a, BoxCollider b) {
			Vector3 d = a.transform.position - b.transform.position, reach = (a.size + b.size) * 0.5f;
			return Math.Abs (d.x) < reach.x && Math.Abs (d.y) < reach.y && Math.Abs (d.z) < reach.z;
		}

		static void Send (string message, Collider a, Collider b) {
			a.gameObject.SendMessage (message, b, SendMessageOptions.DontRequireReceiver);
			b.gameObject.SendMessage (message, a, SendMessageOptions.DontRequireReceiver);
		}
	}
}
