// Stand-in for the Unity engine: not Unity, only the members that the game's scripts call and a
// plain player loop to run them. Engine is what the host uses to lay out scenes, click and step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public static void DontDestroyOnLoad (Object target) {
			((GameObject) target).kept = true;
		}

		/// <summary>
		/// The active objects, or the components on active objects, of that type, in creation order.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type) {
			return GameObject.all.Where (o => o.activeInHierarchy).SelectMany (o => o.components.Prepend<Object> (o)).Where (type.IsInstanceOfType).ToArray ();
		}
	}

	public class GameObject : Object {

		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public string name;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add (this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// Children of an object kept by DontDestroyOnLoad are kept with it.
		internal bool Kept {
			get { return kept || transform.parent != null && transform.parent.gameObject.Kept; }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			component.Send ("Awake");
			return component;
		}

		public static GameObject Find (string name) {
			return all.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		// Calls a message method such as Start or Update, public or not, where the script has one.
		internal void Send (string message) {
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, null);
		}
	}

	public class MonoBehaviour : Component {

		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (coroutine);
			coroutine.Resume ();
			return coroutine;
		}

		public void StopAllCoroutines () {
			Engine.coroutines.RemoveAll (c => c.owner == this);
		}
	}

	public class Coroutine {

		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double due;

		internal void Resume () {
			if (routine.MoveNext ())
				due = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
			else
				Engine.coroutines.Remove (this);
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {

		public Transform parent;
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class Camera : Component {

		public static Camera main {
			get { return (Camera) Object.FindObjectsOfType (typeof (Camera)).FirstOrDefault (); }
		}
	}

	public class AudioSource : Component {

		// There is no sound device: playing prints which source played.
		public void Play () {
			Debug.Log ("sound: " + gameObject.name);
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float) Math.Sqrt (dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			float part = maxDistanceDelta / distance;
			return new Vector3 (current.x + dx * part, current.y + dy * part, current.z + dz * part);
		}

		// Approximate, as Unity's: true when the two are closer than 0.00001.
		public static bool operator == (Vector3 a, Vector3 b) {
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return dx * dx + dy * dy + dz * dz < 1e-10f;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Vector3 && this == (Vector3) other;
		}

		public override int GetHashCode () {
			return 0;
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public static class Mathf {

		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static float Pow (float f, float p) {
			return (float) Math.Pow (f, p);
		}
	}

	public static class Random {

		static System.Random random = new System.Random ();

		// Includes max.
		public static float Range (float min, float max) {
			return min + (max - min) * random.Next (0x1000001) / 0x1000000;
		}

		// Excludes max.
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Time {

		public static float deltaTime { get; internal set; }
	}

	public static class Input {

		internal static GameObject pointer;
		internal static bool click;

		public static bool GetKeyDown (string name) {
			return click && name == "mouse 0";
		}
	}

	// Kept in memory for the run; a key never set reads 0.
	public static class PlayerPrefs {

		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			return ints.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {

		internal static int? level;

		// The scene is loaded after the current frame, when Engine.Step next runs.
		public static void LoadLevel (int index) {
			level = index;
		}

		public static void OpenURL (string url) {
			Debug.Log ("open: " + url);
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	/// <summary>
	/// The player loop, driven by the host: sceneLoader lays out the scene that LoadLevel asks for,
	/// Click puts the pointer over an object and presses mouse 0 for the next frame, Step runs one
	/// frame, and quit tells that Application.Quit was called.
	/// </summary>
	public static class Engine {

		public static Action<int> sceneLoader;
		public static bool quit;
		internal static double time;
		internal static List<Coroutine> coroutines = new List<Coroutine> ();

		// A new run: every object, kept or not, and every coroutine is gone.
		public static void Clear () {
			GameObject.all.Clear ();
			coroutines.Clear ();
			time = 0;
			quit = false;
			Application.level = null;
			Input.pointer = null;
		}

		public static void Click (GameObject target) {
			Input.pointer = target;
			Input.click = true;
		}

		public static void Step (float deltaTime) {
			if (Application.level != null) {
				int index = Application.level.Value;
				Application.level = null;
				GameObject.all.RemoveAll (o => !o.Kept);
				coroutines.RemoveAll (c => !GameObject.all.Contains (c.owner.gameObject));
				sceneLoader (index);
			}
			Time.deltaTime = deltaTime;
			time += deltaTime;
			MonoBehaviour[] behaviours = Object.FindObjectsOfType (typeof (MonoBehaviour)).Cast<MonoBehaviour> ().ToArray ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.started)) {
				behaviour.started = true;
				behaviour.Send ("Start");
			}
			if (Input.pointer != null && Input.pointer.activeInHierarchy)
				foreach (MonoBehaviour behaviour in Input.pointer.components.OfType<MonoBehaviour> ())
					behaviour.Send ("OnMouseOver");
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.gameObject.activeInHierarchy))
				behaviour.Send ("Update");
			foreach (Coroutine coroutine in coroutines.Where (c => c.due <= time + 1e-4).ToArray ())
				coroutine.Resume ();
			Input.click = false;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		public string text;
	}

	public class Image : Component {

		public float fillAmount = 1;
	}
}
