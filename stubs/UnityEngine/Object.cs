// Stand-in for the Unity engine (4.x API): objects, components and scripts. Not Unity itself.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object) a == null || a.destroyed, bNull = (object) b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Only a GameObject can be copied here, and the rotation argument is ignored; Unity also
		/// accepts a component, copying its whole object, and applies the rotation.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject) original).Clone (null);
			copy.transform.position = position;
			return copy;
		}

		// The object goes at the end of the frame.
		public static void Destroy (Object obj) {
			// Only a GameObject can be destroyed here, so a component fails the cast; Unity's
			// Destroy also removes a single component.
			Host.doomed.Add ((GameObject) obj);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component> ();
		internal bool inScene = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add (this);
		}

		// A prefab's objects are kept out of the scene, so they are never active.
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null ? inScene && !destroyed : transform.parent.gameObject.activeInHierarchy); }
		}

		public Collider collider {
			get { return GetComponent<Collider> (); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			Attach (component);
			return component;
		}

		void Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			if (activeInHierarchy)
				Host.Call (component, "Awake");
		}

		internal GameObject Clone (Transform parent) {
			GameObject copy = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (Component component in components)
				copy.Attach (component.Copy ());
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Clone (copy.transform);
			return copy;
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Deliver (methodName, value, false, options);
		}

		// Calls the method on every script of this active object, and with upwards on its parents too.
		internal void Deliver (string methodName, object value, bool upwards, SendMessageOptions options) {
			bool received = false;
			for (Transform t = transform; t != null; t = upwards ? t.parent : null)
				if (t.gameObject.activeInHierarchy)
					foreach (Component component in t.gameObject.components.ToArray ())
						received |= Host.Call (component, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			return Host.Active ().FirstOrDefault (o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.Active ().Where (o => o.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource> (); } }
		public Animation animation { get { return gameObject.GetComponent<Animation> (); } }

		public bool CompareTag (string tag) {
			return gameObject.tag == tag;
		}

		public void SendMessage (string methodName, object value = null) {
			gameObject.SendMessage (methodName, value);
		}

		public void SendMessageUpwards (string methodName, SendMessageOptions options) {
			gameObject.Deliver (methodName, null, true, options);
		}

		internal Component Copy () {
			// A copy keeps every field, started included, so a copy of a script that has already
			// run Start gets none, unlike Unity, which starts every new copy; references into the
			// copied hierarchy still point at the originals, where Unity remaps them to the copy.
			return (Component) MemberwiseClone ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) {
			Debug.Log (message);
		}

		public void Invoke (string methodName, float time) {
			StartCoroutine (Invoked (methodName, time));
		}

		IEnumerator Invoked (string methodName, float time) {
			yield return new WaitForSeconds (time);
			Host.Call (this, methodName);
		}

		public void StartCoroutine (IEnumerator routine) {
			Host.Begin (this, routine);
		}

		// A coroutine started by name can be stopped by that name.
		public void StartCoroutine (string methodName, object value = null) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Host.Begin (this, (IEnumerator) method.Invoke (this, value == null ? null : new[] { value }), methodName);
		}

		public void StopCoroutine (string methodName) {
			Host.Stop (this, methodName);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
