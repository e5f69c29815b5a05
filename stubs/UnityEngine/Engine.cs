// Stand-in for the Unity engine's player loop: scenes, the life cycle of behaviours, coroutines and frames.
// The start registers the scenes and prefabs, loads scene 0 and runs frames; nothing here draws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>Builders of the scenes, by build index, as the start gives them.</summary>
		public static Action[] scenes;
		public static int level { get; private set; } = -1;
		public static bool quit;
		internal static int pendingLevel = -1;
		static int building;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject> ();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();

		public static IEnumerable<GameObject> Objects { get { return objects.Where (o => o.activeInHierarchy); } }

		/// <summary>Builds a prefab that Resources.Load serves under path; it takes no part in the frames.</summary>
		public static void Prefab (string path, Func<GameObject> build) {
			building++;
			GameObject prefab = build ();
			building--;
			HashSet<GameObject> tree = new HashSet<GameObject> (Tree (prefab));
			objects.RemoveAll (tree.Contains);
			behaviours.RemoveAll (b => tree.Contains (b.gameObject));
			Resources.prefabs [path] = prefab;
		}

		/// <summary>Drops every object, kept ones too, as a new run of the program starts with none.</summary>
		public static void Reset () {
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear ();
			behaviours.Clear ();
			coroutines.Clear ();
			destroyQueue.Clear ();
			pendingLevel = level = -1;
			quit = false;
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds scene n.</summary>
		public static void Load (int n) {
			foreach (GameObject o in objects.Where (o => o.transform.parent == null && !o.keep).ToList ())
				DestroyNow (o);
			level = n;
			building++;
			scenes [n] ();
			building--;
			AwakenAll ();
		}

		/// <summary>One frame: touch, Start, Update, coroutines, LateUpdate, then destruction and scene loads.</summary>
		public static void Frame (GameObject touched = null, string touch = null) {
			Time.time += Time.deltaTime;
			Time.frameCount++;
			Input.NextFrame ();
			if (touched && touched.activeInHierarchy)
				foreach (MonoBehaviour b in touched.components.OfType<MonoBehaviour> ().ToList ())
					Send (b, touch);
			StartPending ();
			foreach (MonoBehaviour b in Running ())
				Send (b, "Update");
			foreach (Coroutine c in coroutines.ToList ()) {
				if (!c.owner || !c.owner.gameObject.activeInHierarchy)
					coroutines.Remove (c);
				else if (c.frame < Time.frameCount && Ready (c))
					Step (c);
			}
			StartPending ();
			foreach (MonoBehaviour b in Running ())
				Send (b, "LateUpdate");
			foreach (GameObject o in destroyQueue.ToList ())
				DestroyNow (o);
			destroyQueue.Clear ();
			if (pendingLevel >= 0) {
				int n = pendingLevel;
				pendingLevel = -1;
				Load (n);
			}
		}

		static List<MonoBehaviour> Running () {
			return behaviours.Where (b => b.started && b.gameObject.activeInHierarchy).ToList ();
		}

		static void StartPending () {
			foreach (MonoBehaviour b in behaviours.Where (b => !b.started && b.awoken && b.gameObject.activeInHierarchy).ToList ()) {
				b.started = true;
				Send (b, "Start");
			}
		}

		/// <summary>Awake, then OnEnable, for each behaviour that has come to life on an active object.</summary>
		internal static void AwakenAll () {
			if (building > 0)
				return;
			foreach (MonoBehaviour b in behaviours.Where (b => b.gameObject.activeInHierarchy).ToList ()) {
				if (!b.awoken) {
					b.awoken = true;
					Send (b, "Awake");
				}
				if (!b.enabledNow) {
					b.enabledNow = true;
					Send (b, "OnEnable");
				}
			}
		}

		static void Send (MonoBehaviour b, string message) {
			if (!b || !b.gameObject.activeInHierarchy)
				return;
			Type type = b.GetType ();
			if (!messages.TryGetValue ((type, message), out MethodInfo method)) {
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages [(type, message)] = method;
			}
			try {
				// A Start or other message written as a coroutine returning IEnumerator does
				// nothing here: the stub drops the returned enumerator, where Unity would run it
				// as a coroutine.
				method?.Invoke (b, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine ("Exception in " + type.Name + "." + message + ": " + e.InnerException);
			}
		}

		internal static void Step (Coroutine c) {
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Console.WriteLine ("Exception in coroutine of " + c.owner.GetType ().Name + ": " + e);
				more = false;
			}
			coroutines.Remove (c);
			if (!more)
				return;
			c.wait = c.routine.Current;
			c.frame = Time.frameCount;
			if (c.wait is WaitForSeconds w)
				c.resumeAt = Time.time + w.seconds;
			coroutines.Add (c);
		}

		static bool Ready (Coroutine c) {
			if (c.wait is WaitForSeconds)
				return Time.time >= c.resumeAt;
			if (c.wait is WWW www)
				www.Wait ();
			// Any other yielded value, a nested coroutine or WaitUntil included, resumes the
			// routine on the next frame, where Unity would wait for it to finish or its condition
			// to hold.
			return true;
		}

		internal static IEnumerable<GameObject> Tree (GameObject root) {
			yield return root;
			foreach (Transform child in root.transform.children.ToList ())
				foreach (GameObject o in Tree (child.gameObject))
					yield return o;
		}

		/// <summary>
		/// Destroying sends no OnDisable or OnDestroy to the behaviours removed, unlike Unity,
		/// which calls both.
		/// </summary>
		internal static void DestroyNow (GameObject root) {
			if (root.destroyed)
				return;
			root.transform.parent = null;
			foreach (GameObject o in Tree (root))
				o.destroyed = true;
			objects.RemoveAll (o => o.destroyed);
			behaviours.RemoveAll (b => b.gameObject.destroyed);
			coroutines.RemoveAll (c => c.owner.gameObject.destroyed);
		}

		/// <summary>Copies the object with its children and components; a field that pointed inside the original points into the copy.</summary>
		internal static GameObject Instantiate (GameObject original) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			building++;
			GameObject copy = Copy (original, copies);
			building--;
			foreach (Component c in copies.Values.OfType<Component> ())
				for (Type t = c.GetType (); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (f.GetValue (c) is Object o && copies.TryGetValue (o, out Object mapped))
							f.SetValue (c, mapped);
						else if (f.GetValue (c) is Object[] list) {
							Array mappedList = (Array)list.Clone ();
							for (int i = 0; i < list.Length; i++)
								if (list [i] != null && copies.TryGetValue (list [i], out Object e))
									mappedList.SetValue (e, i);
							f.SetValue (c, mappedList);
						}
					}
			AwakenAll ();
			return copy;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject (original.name) { tag = original.tag, active = original.active };
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where (c => !(c is Transform))) {
				Component k = c.Copy ();
				if (k is MonoBehaviour b)
					b.awoken = b.started = b.enabledNow = false;
				copy.Attach (k);
				copies [c] = k;
			}
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copies).transform.SetParent (copy.transform);
			return copy;
		}
	}
}
