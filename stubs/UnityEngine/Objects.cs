// Stand-in for the Unity engine: Object, GameObject, Component, Transform and MonoBehaviour.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal virtual bool destroyed { get; set; }

		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static Object Instantiate (Object original) {
			return Engine.Instantiate ((GameObject)original);
		}

		/// <summary>
		/// Casts to GameObject, so passing a Component throws InvalidCastException in this stub,
		/// where Unity destroys just that component.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.destroyQueue.Add ((GameObject)obj);
		}

		public static void DestroyImmediate (Object obj) {
			Engine.DestroyNow ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object obj) {
			((GameObject)obj).keep = true;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool keep;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name = "New Game Object") {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Engine.AwakenAll ();
			else if (was && !activeInHierarchy) {
				Engine.coroutines.RemoveAll (c => !c.owner.gameObject.activeInHierarchy);
				foreach (MonoBehaviour b in Engine.behaviours)
					b.enabledNow &= b.gameObject.activeInHierarchy;
			}
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			Attach (c);
			Engine.AwakenAll ();
			return c;
		}

		internal void Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour b)
				Engine.behaviours.Add (b);
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		/// <summary>
		/// Gives null when no active object carries the tag, including a tag never defined, unlike
		/// Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool destroyed { get { return gameObject.destroyed; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy () {
			return (Component)MemberwiseClone ();
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent (value); } }

		public void SetParent (Transform p) {
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null)
				p.children.Add (this);
		}

		public Vector3 position {
			// Adds the parent's position only and ignores its scale, unlike Unity, which scales
			// and rotates the local offset by the parent.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public Transform FindChild (string childName) {
			return children.FirstOrDefault (c => c.name == childName);
		}

		public T[] GetComponentsInChildren<T> () {
			return Engine.Tree (gameObject).Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToArray ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started, enabledNow;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.Step (c);
			return c;
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float resumeAt;
		internal int frame;
	}
}
