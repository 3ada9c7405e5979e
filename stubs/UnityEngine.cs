// Stand-in for the Unity engine (Unity 5 API): only the members the game's scripts call, and a frame
// loop (Engine.Frame) that the host drives in place of the player. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool Dead { get { return destroyed; } }

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.Dead, bNull = (object)b == null || b.Dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return base.Equals (other); }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>Clones a GameObject with copies of its components, which then wake.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in original.components.ToArray ())
				if (!(c is Transform)) copy.Add ((Component)c.MemberwiseClone ());
			return copy;
		}

		/// <summary>
		/// The object is dead at once here, whereas Unity destroys it at the end of the current
		/// frame. A destroyed component also stays in its object's list, so GetComponent can still
		/// return it, though it compares equal to null.
		/// </summary>
		public static void Destroy (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject g) GameObject.all.Remove (g);
		}

		/// <summary>
		/// The cast makes a Component argument throw here, whereas Unity accepts a component and
		/// keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		/// <summary>Attaches the component; a MonoBehaviour gets Awake, then OnEnable, at once.</summary>
		public T AddComponent<T> () where T : Component, new () { return Add (new T ()); }

		internal T Add<T> (T c) where T : Component {
			c.gameObject = this;
			c.destroyed = false;
			components.Add (c);
			if (c is MonoBehaviour m) {
				m.started = false;
				Engine.Call (m, "Awake");
				if (m.enabled) Engine.Call (m, "OnEnable");
			}
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public static GameObject Find (string name) { return all.Find (g => g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return all.Find (g => g.tag == tag); }

		/// <summary>Calls the method of that name, public or not, on every component; a method
		/// without parameters is called without the value.</summary>
		public void SendMessage (string methodName, object value = null) {
			// An object with no matching method is silently skipped here, whereas Unity's default
			// SendMessage logs an error for a message with no receiver.
			foreach (Component c in components.ToArray ()) Engine.Call (c, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool Dead { get { return destroyed || gameObject.destroyed; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine (this, routine); }
		public void StopCoroutine (IEnumerator routine) { Engine.routines.RemoveAll (r => r.body == routine); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The engine's frame loop. The host calls Frame once per frame: Start for new behaviours,
	/// FixedUpdate, Update, then coroutines and tweens.
	/// </summary>
	public static class Engine {
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float at; public int frame; }
		internal static List<Routine> routines = new List<Routine> ();
		static int frame;

		public static void Frame (float deltaTime) {
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Send ("Start");
			// Called exactly once per frame here, whereas Unity runs FixedUpdate on its fixed
			// timestep, zero or more times per frame.
			Send ("FixedUpdate");
			Send ("Update");
			foreach (Routine r in routines.ToArray ())
				if (r.owner == null) routines.Remove (r);
				else if (r.frame < frame && Time.time >= r.at && routines.Contains (r)) Resume (r);
			DG.Tweening.Tweener.Step (deltaTime);
		}

		/// <summary>Destroys every object and clears time, coroutines and tweens: a new run.</summary>
		public static void Reset () {
			foreach (GameObject g in GameObject.all.ToArray ()) Object.Destroy (g);
			routines.Clear ();
			DG.Tweening.Tweener.all.Clear ();
			Time.time = 0;
			Application.loadedLevel = 0;
		}

		static void Send (string message) {
			foreach (GameObject g in GameObject.all.ToArray ())
				foreach (Component c in g.components.ToArray ()) {
					MonoBehaviour m = c as MonoBehaviour;
					if (m == null || !m.enabled) continue;
					if (message != "Start") {
						if (m.started) Call (m, message);
					} else if (!m.started) {
						m.started = true;
						if (Call (m, "Start") is IEnumerator body) StartCoroutine (m, body);
					}
				}
		}

		internal static object Call (Component c, string method, object value = null) {
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			return m.Invoke (c, m.GetParameters ().Length == 0 ? null : new object[] { value });
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Resume (r);
		}

		/// <summary>Runs the coroutine to its next yield; WaitForSeconds counts in game time.</summary>
		static void Resume (Routine r) {
			if (!r.body.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = Time.time + (wait == null ? 0f : wait.seconds);
			r.frame = frame;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = value; }
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float k) { return new Vector3 (a.x * k, a.y * k, a.z * k); }
	}

	/// <summary>A rotation kept as Euler angles (the game turns sprites about z alone), read back
	/// in 0-360 as Unity does.</summary>
	public struct Quaternion {
		Vector3 euler;
		public static Quaternion identity { get { return new Quaternion (); } }
		public Vector3 eulerAngles {
			get { return new Vector3 (Wrap (euler.x), Wrap (euler.y), Wrap (euler.z)); }
			set { euler = value; }
		}
		static float Wrap (float angle) {
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color clear { get { return new Color (0, 0, 0, 0); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public static Color Lerp (Color a, Color b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Screen {
		/// <summary>
		/// Fixed values here, whereas Unity reports the real screen size.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0f, 1f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }

		/// <summary>Gradient noise on a unit grid, about 0 to 1, smooth along both axes.</summary>
		public static float PerlinNoise (float x, float y) {
			int x0 = (int)Math.Floor (x), y0 = (int)Math.Floor (y);
			float fx = x - x0, fy = y - y0;
			float u = Smooth (fx), v = Smooth (fy);
			float bottom = Lerp (Gradient (x0, y0, fx, fy), Gradient (x0 + 1, y0, fx - 1, fy), u);
			float top = Lerp (Gradient (x0, y0 + 1, fx, fy - 1), Gradient (x0 + 1, y0 + 1, fx - 1, fy - 1), u);
			return Math.Clamp (Lerp (bottom, top, v) + 0.5f, 0f, 1f);
		}
		static float Smooth (float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
		static float Gradient (int ix, int iy, float dx, float dy) {
			int h = ix * 374761393 + iy * 668265263;
			h = (h ^ (h >> 13)) * 1274126177;
			switch ((h >> 16) & 3) {
				case 0: return dx + dy;
				case 1: return -dx + dy;
				case 2: return dx - dy;
				default: return -dx - dy;
			}
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();
		/// <summary>
		/// NextDouble is below 1, so max is never returned here, whereas Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public struct Keyframe {
		public float time, value;
		public Keyframe (float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve {
		Keyframe[] keys;
		public AnimationCurve (params Keyframe[] keys) { this.keys = keys; }

		/// <summary>Straight lines between the keys, held flat before the first and after the last.</summary>
		public float Evaluate (float time) {
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			// Keys built from time and value alone have zero tangents, so Unity eases between
			// them, while this evaluates a straight line.
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
					return Mathf.Lerp (keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
			return keys[keys.Length - 1].value;
		}
	}

	public class SpriteRenderer : Component {
		public bool enabled = true;
		public Color color = Color.white;
	}

	public class MeshRenderer : Component {
		public bool enabled = true;
	}

	public class BoxCollider2D : Behaviour { }

	public class AudioSource : Behaviour {
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true here for good, whereas Unity clears it when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class GUITexture : Behaviour {
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	/// <summary>Scenes are the build list of ProjectSettings/EditorBuildSettings.asset, the first one
	/// loaded at start; the host creates what a scene holds after it loads.</summary>
	public static class Application {
		static List<string> scenes;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Scenes ()[loadedLevel]; } }

		static List<string> Scenes () {
			if (scenes == null) {
				scenes = new List<string> ();
				foreach (string line in File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "ProjectSettings", "EditorBuildSettings.asset")))
					if (line.Trim ().StartsWith ("path:")) scenes.Add (Path.GetFileNameWithoutExtension (line.Trim ().Substring (5).Trim ()));
			}
			return scenes;
		}

		public static void LoadLevel (string name) {
			if (Scenes ().Contains (name)) LoadLevel (Scenes ().IndexOf (name));
			else Console.Error.WriteLine ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		/// <summary>Destroys all but the objects kept by DontDestroyOnLoad, which then get
		/// OnLevelWasLoaded with the index.</summary>
		public static void LoadLevel (int index) {
			if (index < 0 || index >= Scenes ().Count) {
				Console.Error.WriteLine ("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			// Loading happens inside this call here, whereas Unity completes a level load in a
			// later frame.
			foreach (GameObject g in GameObject.all.ToArray ()) if (!g.kept) Object.Destroy (g);
			loadedLevel = index;
			foreach (GameObject g in GameObject.all.ToArray ()) g.SendMessage ("OnLevelWasLoaded", index);
		}

		/// <summary>No browser here: the address is printed.</summary>
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder, written by Save.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs () {
			if (prefs == null) {
				prefs = new Dictionary<string, string> ();
				if (File.Exists ("PlayerPrefs.txt"))
					foreach (string line in File.ReadAllLines ("PlayerPrefs.txt")) {
						int tab = line.IndexOf ('\t');
						prefs[line.Substring (0, tab)] = line.Substring (tab + 1);
					}
			}
			return prefs;
		}

		public static void SetInt (string key, int value) { Prefs ()[key] = value.ToString (); }
		public static int GetInt (string key) { return Prefs ().TryGetValue (key, out string value) ? int.Parse (value) : 0; }
		public static void SetString (string key, string value) { Prefs ()[key] = value; }
		public static string GetString (string key) { return Prefs ().TryGetValue (key, out string value) ? value : ""; }
		public static void DeleteAll () { Prefs ().Clear (); }

		public static void Save () {
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pref in Prefs ()) lines.Add (pref.Key + "\t" + pref.Value);
			File.WriteAllLines ("PlayerPrefs.txt", lines);
		}
	}
}
