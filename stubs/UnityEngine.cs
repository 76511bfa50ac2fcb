// A plain stand-in for the Unity engine (4.x API), which can't run here: only the members that the game's
// scripts call, plus Time.step, the frame that the host runs. No physics engine, renderer or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;
		public static List<GameObject> objects = new List<GameObject> ();

		internal virtual bool alive { get { return !destroyed; } }

		public static implicit operator bool (Object o) {
			return o != null && o.alive;
		}

		/// <summary>
		/// Marks the object dead and drops it from the list at once, where Unity destroys it only
		/// after the current frame's updates.
		/// </summary>
		public static void Destroy (Object o) {
			o.destroyed = true;
			objects.Remove (o as GameObject);
		}

		/// <summary>
		/// Copies the GameObject of a component, or a GameObject, with its components; returns the copy's match.
		/// </summary>
		public static Object Instantiate (Object original) {
			GameObject source = original as GameObject ?? ((Component) original).gameObject;
			GameObject copy = new GameObject (source.name, false);
			copy.tag = source.tag;
			Object result = copy;
			foreach (Component c in source.components) {
				Component clone = (Component) c.MemberwiseClone ();
				clone.gameObject = copy;
				clone.started = false;
				copy.components.Add (clone);
				if (clone is Transform) copy.transform = (Transform) clone;
				if (c == original) result = clone;
			}
			foreach (Component c in copy.components.ToArray ()) c.SendMessage ("Awake");
			return result;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) : this (name, true) {}

		internal GameObject (string name, bool withTransform) {
			this.name = name;
			objects.Add (this);
			if (withTransform) transform = AddComponent<Transform> ();
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public static GameObject Find (string name) {
			return objects.FirstOrDefault (o => o.name == name);
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault (c => c);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			c.SendMessage ("Awake");
			return c;
		}

		public void SendMessage (string name, object arg = null) {
			foreach (Component c in components.ToArray ().Where (c => c)) c.SendMessage (name, arg);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		internal override bool alive { get { return !destroyed && gameObject.alive; } }

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		/// <summary>
		/// Calls the method of that name, whatever its access, with arg where it takes one; nothing if none.
		/// A destroyed component can't be called.
		/// </summary>
		public void SendMessage (string name, object arg = null) {
			if (!this) throw new InvalidOperationException (GetType () + " of " + gameObject.name + " is destroyed");
			MethodInfo method = GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A missing method is skipped silently, where Unity's SendMessage by default logs an
			// error that no receiver was found.
			if (method == null) return;
			method.Invoke (this, method.GetParameters ().Length == 0 ? null : new object[] { arg });
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		internal static List<(float at, MonoBehaviour owner, IEnumerator routine)> waiting =
			new List<(float at, MonoBehaviour owner, IEnumerator routine)> ();

		public void StartCoroutine (IEnumerator routine) {
			if (!routine.MoveNext ()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			waiting.Add ((Time.time + (wait == null ? 0 : wait.seconds), this, routine));
		}
	}

	public class Transform : Component {
		public Vector3 position, angles;
		public Transform parent;

		public void Rotate (float x, float y, float z) { angles += new Vector3 (x, y, z); }
		public void Translate (Vector3 by) { position += by; }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1;

		/// <summary>
		/// A force on a mass of 1 for one physics step of 0.02 s.
		/// </summary>
		public void AddForce (Vector2 force) { velocity = velocity + force * 0.02f; }
	}

	public class Camera : Behaviour {
		/// <summary>
		/// Set by whichever Camera last ran Awake, where Unity's Camera.main is the first enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main;
		/// <summary>
		/// The aspect is fixed here, where Unity derives it from the screen or render target.
		/// </summary>
		public float orthographicSize = 5, aspect = 0.6f;

		void Awake () { main = this; }

		public Vector3 ViewportToWorldPoint (Vector3 p) {
			return transform.position + new Vector3 ((p.x - 0.5f) * 2 * orthographicSize * aspect, (p.y - 0.5f) * 2 * orthographicSize, p.z);
		}

		public Vector3 WorldToViewportPoint (Vector3 p) {
			Vector3 d = p - transform.position;
			return new Vector3 (d.x / (2 * orthographicSize * aspect) + 0.5f, d.y / (2 * orthographicSize) + 0.5f, d.z);
		}
	}

	public class Collider2D : Behaviour { public bool isTrigger; }
	public class BoxCollider2D : Collider2D {}
	public class Collision2D { public GameObject gameObject; }
	public class Sprite : Object {}
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		/// <summary>
		/// Plays nothing, where Unity plays the clip at that point through a temporary audio
		/// source.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {}
	}

	public class LineRenderer : Component {
		public float startWidth, endWidth;
		public Vector3[] points = new Vector3[2];

		public void SetWidth (float start, float end) { startWidth = start; endWidth = end; }
		public void SetPosition (int index, Vector3 position) { points[index] = position; }
	}

	public class HideInInspector : Attribute {}
	public class GUIStyle { public int fontSize; }
	public class GUIContent { public string text; }

	public static class Input {
		public static string buttonDown;
		public static bool GetButtonDown (string name) { return name == buttonDown; }
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;

		/// <summary>
		/// One frame: Start once, then FixedUpdate, the bodies' motion and Update on each live component,
		/// then the coroutines that are due.
		/// </summary>
		public static void step (float seconds) {
			deltaTime = seconds * timeScale;
			time += deltaTime;
			List<Component> all = Object.objects.SelectMany (o => o.components).ToList ();
			foreach (Component c in all.Where (c => c && !c.started)) {
				c.started = true;
				c.SendMessage ("Start");
			}
			foreach (Component c in all.Where (c => c)) c.SendMessage ("FixedUpdate");
			foreach (Rigidbody2D body in all.OfType<Rigidbody2D> ().Where (b => b && !b.isKinematic)) {
				body.velocity = body.velocity + new Vector2 (0, -9.81f * body.gravityScale * deltaTime);
				body.transform.position += (Vector3) (body.velocity * deltaTime);
			}
			foreach (Component c in all.Where (c => c)) c.SendMessage ("Update");
			var due = MonoBehaviour.waiting.Where (w => w.at <= time).ToList ();
			MonoBehaviour.waiting.RemoveAll (due.Contains);
			foreach (var w in due.Where (w => w.owner)) w.owner.StartCoroutine (w.routine);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
		public static float Range (float min, float max) { return min + (float) random.NextDouble () * (max - min); }
	}

	public static class Application {
		public static string loadedLevelName;
		public static bool quit;

		/// <summary>
		/// Destroys every object at once and builds no scene, where Unity loads the named scene's
		/// objects, completing in the next frame.
		/// </summary>
		public static void LoadLevel (string name) {
			foreach (GameObject o in Object.objects.ToArray ()) Object.Destroy (o);
			loadedLevelName = name;
		}

		public static void Quit () { quit = true; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for this process, where Unity's PlayerPrefs are written to
		/// disk and kept between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int value = 0) { return ints.TryGetValue (key, out int v) ? v : value; }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 up { get { return new Vector2 (0, 1); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float f) { return new Vector2 (a.x * f, a.y * f); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public static Vector2 Lerp (Vector2 a, Vector2 b, float t) {
			t = Math.Clamp (t, 0, 1);
			return new Vector2 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }

		/// <summary>
		/// A critically damped spring that reaches target in about smoothTime.
		/// </summary>
		public static Vector3 SmoothDamp (Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime) {
			float omega = 2 / smoothTime, x = omega * Time.deltaTime;
			float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			Vector3 change = current - target;
			Vector3 temp = (velocity + change * omega) * Time.deltaTime;
			velocity = (velocity - temp * omega) * decay;
			return target + (change + temp) * decay;
		}
	}
}
