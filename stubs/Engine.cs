// Stand-in for the Unity engine's player loop and scene loader, run by the host: one Frame call is
// one frame. Awake and OnEnable run as objects and components become active, Start before a
// behaviour's first Update, then Update, then the coroutines; a scene load ends the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		/// <summary>
		/// Set by the host: builds the objects of the scene with the given index.
		/// </summary>
		public static Action<int> sceneBuilder;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly Queue<Action> nextFrame = new Queue<Action> ();
		internal static int nextScene = -1;
		internal static AsyncOperation loading;
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			var pending = routines.ToList ();
			while (nextFrame.Count > 0) {
				nextFrame.Dequeue () ();
			}
			foreach (MonoBehaviour b in Live ().Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (MonoBehaviour b in Live ().Where (b => b.started)) {
				Call (b, "Update");
			}
			foreach (var r in pending.Where (routines.Contains)) {
				if (!r.owner.gameObject.activeInHierarchy) {
					routines.Remove (r);
				} else if (r.body.Current is WaitForSeconds) {
					if ((r.wait -= Time.deltaTime) <= 0) {
						Step (r);
					}
				} else if (!(r.body.Current is AsyncOperation op) || op.isDone) {
					Step (r);
				}
			}
			Input.keysDown.Clear ();
			if (nextScene >= 0) {
				Load (nextScene);
			}
		}

		/// <summary>
		/// Runs frames of the given length until the given time has passed.
		/// </summary>
		public static void Run (float seconds, float frame = 0.02f) {
			for (float t = 0; t < seconds - 0.0001f; t += frame) {
				Frame (frame);
			}
		}

		/// <summary>
		/// What the editor does to draw the scene view's gizmos.
		/// </summary>
		public static void DrawGizmos () {
			foreach (MonoBehaviour b in Live ()) {
				Call (b, "OnDrawGizmos");
			}
		}

		static List<MonoBehaviour> Live () {
			return objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().Where (b => b.enabled && b.gameObject.activeInHierarchy).ToList ();
		}

		/// <summary>
		/// Loads the scene at once: every object goes and the scene builder builds the new ones.
		/// </summary>
		public static void Load (int index) {
			nextScene = -1;
			objects.Clear ();
			routines.Clear ();
			if (loading != null) {
				loading.isDone = true;
			}
			Application.loadedLevel = index;
			Debug.Log ("Scene " + index + " loaded");
			sceneBuilder?.Invoke (index);
		}

		internal static void Activate (GameObject o) {
			foreach (Behaviour b in o.components.OfType<Behaviour> ().ToList ()) {
				Wake (b);
			}
			for (int i = 0; i < o.transform.childCount; i++) {
				GameObject child = o.transform.GetChild (i).gameObject;
				if (child.activeSelf) {
					Activate (child);
				}
			}
		}

		internal static void Wake (Behaviour b) {
			if (!b.awake) {
				b.awake = true;
				Call (b, "Awake");
			}
			if (b.enabled) {
				Call (b, "OnEnable");
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r) {
			try {
				if (!r.body.MoveNext ()) {
					routines.Remove (r);
				} else if (r.body.Current is WaitForSeconds wait) {
					r.wait = wait.seconds;
				}
			} catch (Exception e) {
				routines.Remove (r);
				Debug.Log (e);
			}
		}

		/// <summary>
		/// Calls the named method, public or not, with the value where it takes one; as in Unity,
		/// an exception is printed and the frame goes on.
		/// </summary>
		internal static void Call (Behaviour b, string name, object value = null) {
			var key = (b.GetType (), name);
			if (!methods.TryGetValue (key, out MethodInfo m)) {
				methods [key] = m = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try {
				m?.Invoke (b, m.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}
	}
}
