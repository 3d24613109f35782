// Stand-in for the Unity engine (4.x API): the built-in components. Not Unity itself.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	// Translation only: a child's world position is its parent's plus its local one.
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = world;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			eulerAngles = eulerAngles + new Vector3 (xAngle, yAngle, zAngle);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	// An axis-aligned box of this size, centred on the object.
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play () {
			Debug.Log (gameObject.name + " plays audio " + clip?.name);
		}

		public void PlayOneShot (AudioClip clip) {
			Debug.Log (gameObject.name + " plays audio " + clip?.name);
		}
	}

	public class Animation : Behaviour {
		string playing;

		// A clip that is already playing goes on, so it is told once.
		public void Play (string animation) {
			if (animation != playing)
				Debug.Log (gameObject.name + " plays animation " + animation);
			playing = animation;
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag ("MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (); }
		}
	}
}
