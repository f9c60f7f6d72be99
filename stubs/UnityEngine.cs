// Stand-in for the Unity engine (UnityEngine): only the members that src/ uses and what a host needs
// to drive them. Nothing is drawn and no physics is simulated; Engine.cs holds the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;

		public static implicit operator bool (Object o) {
			// A plain null check; in Unity a destroyed object also converts to false, and this
			// stub has no Destroy.
			return (object) o != null;
		}

		public static T FindObjectOfType<T> () {
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>
		/// As in Unity, typeof(RectTransform) among the types makes a UI object.
		/// </summary>
		public GameObject (string name, params Type[] types) {
			this.name = name;
			transform = types.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			transform.transform = transform;
			components.Add (transform);
			Engine.objects.Add (this);
			foreach (Type t in types.Where (t => t != typeof (RectTransform))) {
				AddComponent (t);
			}
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) {
				Engine.Activate (this);
			}
		}

		public T AddComponent<T> () where T : Component {
			return (T) AddComponent (typeof (T));
		}

		Component AddComponent (Type type) {
			Component c = (Component) Activator.CreateInstance (type);
			c.gameObject = this;
			c.transform = transform;
			components.Add (c);
			if (activeInHierarchy && c is Behaviour b) {
				Engine.Wake (b);
			}
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public bool CompareTag (string value) {
			return tag == value;
		}

		/// <summary>
		/// Calls the method on every behaviour of the object, whatever its access.
		/// </summary>
		public void SendMessage (string method, object value = null) {
			// A method that no behaviour has is skipped silently here, while Unity's SendMessage
			// by default logs an error when nothing receives it.
			foreach (Behaviour b in components.OfType<Behaviour> ().ToList ()) {
				Engine.Call (b, method, value);
			}
		}

		public static GameObject FindGameObjectWithTag (string value) {
			return Engine.objects.FirstOrDefault (o => o.tag == value && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string value) {
			return gameObject.CompareTag (value);
		}
	}

	public class Behaviour : Component {
		internal bool awake, started;
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				bool was = on;
				on = value;
				if (!was && on && gameObject.activeInHierarchy) {
					Engine.Wake (this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (System.Collections.IEnumerator routine) {
			Engine.StartCoroutine (this, routine);
		}
	}

	/// <summary>
	/// Positions are kept relative to the parent, so children move with it; there is no rotation
	/// or scale.
	/// </summary>
	public class Transform : Component {
		/// <summary>
		/// A plain field changed only by assignment; in Unity forward is derived from the rotation,
		/// which this Transform does not have.
		/// </summary>
		public Vector3 forward = new Vector3 (0, 0, 1);
		Vector3 local;
		Transform up;
		readonly List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get { return up ? up.position + local : local; }
			set { local = up ? value - up.position : value; }
		}

		public Transform parent {
			get { return up; }
			set {
				Vector3 world = position;
				up?.children.Remove (this);
				up = value;
				up?.children.Add (this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public Transform Find (string child) {
			return children.FirstOrDefault (c => c.gameObject.name == child);
		}
	}

	public class RectTransform : Transform { }

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float) Math.Sqrt (Dot (this, this)); } }

		public static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString () {
			return $"({x:0.##}, {y:0.##}, {z:0.##})";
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
		public static Color blue { get { return new Color (0, 0, 1); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f); } }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		/// <summary>
		/// Empty: nothing is drawn, where Unity draws the ray in the scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 direction, Color color) { }
	}

	public static class Gizmos {
		public static Color color;
		public static readonly List<(Vector3 center, float radius, Color color)> spheres = new List<(Vector3, float, Color)> ();

		public static void DrawSphere (Vector3 center, float radius) {
			spheres.Add ((center, radius, color));
		}
	}

	public static class Mathf {
		public static int Max (int a, int b) {
			return Math.Max (a, b);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		/// <summary>
		/// Set by the host: the keys pressed in this frame, and the device's tilt.
		/// </summary>
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static Vector3 acceleration;

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains (key);
		}
	}

	public static class Application {
		public static int loadedLevel;
		public static bool quitCalled;
		public static string openedURL;

		public static void LoadLevel (int index) {
			Engine.nextScene = index;
		}

		public static AsyncOperation LoadLevelAsync (int index) {
			LoadLevel (index);
			return Engine.loading = new AsyncOperation ();
		}

		public static void Quit () {
			quitCalled = true;
			Debug.Log ("Application.Quit");
		}

		public static void OpenURL (string url) {
			openedURL = url;
			Debug.Log ("Open " + url);
		}
	}

	public class AsyncOperation {
		public bool isDone;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AudioListener : Behaviour {
		public static bool pause;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip lastOneShot;

		/// <summary>
		/// Only remembers the clip; no sound is played, unlike Unity.
		/// </summary>
		public void PlayOneShot (AudioClip clip) {
			lastOneShot = clip;
		}
	}

	public class Camera : Behaviour {
		/// <summary>
		/// Does not check whether the Camera is enabled, where Unity's Camera.main takes only an
		/// enabled camera.
		/// </summary>
		public static Camera main {
			get { return Engine.objects.Where (o => o.CompareTag ("MainCamera") && o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c); }
		}
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class Material {
		public Texture mainTexture;
	}

	public class MeshRenderer : Component {
		public Material material = new Material ();
	}

	/// <summary>
	/// Every collider is taken as a sphere of this radius around its object.
	/// </summary>
	public class Collider : Component {
		public float radius = 1;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Transform transform;
		public float distance;
	}

	public static class Physics {
		/// <summary>
		/// The nearest active collider that the ray enters within maxDistance; as in Unity, one
		/// that holds the origin is not hit.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit { distance = maxDistance };
			Vector3 d = direction * (1 / direction.magnitude);
			foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
				Collider c = o.GetComponent<Collider> ();
				Vector3 m = origin - o.transform.position;
				float b = Vector3.Dot (m, d), q = Vector3.Dot (m, m) - (c ? c.radius * c.radius : 0);
				if (!c || q <= 0 || b * b < q) {
					continue;
				}
				float t = -b - (float) Math.Sqrt (b * b - q);
				if (t >= 0 && t <= hitInfo.distance) {
					hitInfo = new RaycastHit { transform = o.transform, distance = t };
				}
			}
			return hitInfo.transform;
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280, where Unity gives the actual screen width in pixels.
		/// </summary>
		public static int width = 1280;
	}
}
