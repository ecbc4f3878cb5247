// Stand-in for the Unity engine, which can't be had here: the player loop that Unity runs for the
// scripts (Engine, the host's side: scenes, frames, input, contacts and taps) and the static
// services they call. Nothing is drawn, no physics runs and no sound plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine {

	public static class Engine {

		public static string dataPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "BlocksGame") ;
		public static bool quit ;
		public static int scene ;
		internal static int? next ;
		internal static bool loading ;
		internal static List<GameObject> objects = new List<GameObject> () ;
		internal static List<(Object obj, float at)> destroys = new List<(Object, float)> () ;
		internal static List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)> () ;
		static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)> () ;
		static Dictionary<int, Action> scenes = new Dictionary<int, Action> () ;

		public static void Register (int index, Action build) {
			scenes[index] = build ;
		}

		// Every object not kept by DontDestroyOnLoad goes, then the scene's builder runs; its
		// scripts wake once all of it is built.
		public static void Load (int index) {
			foreach (GameObject g in objects.Where (g => g.transform.parent is null && !g.kept).ToList ())
				Kill (g) ;
			scene = index ;
			next = null ;
			loading = true ;
			scenes[index] () ;
			loading = false ;
			foreach (GameObject g in objects.Where (g => g.transform.parent is null).ToList ())
				Wake (g) ;
		}

		public static void Reset () {
			foreach (GameObject g in objects.ToList ())
				Kill (g) ;
			destroys.Clear () ;
			invokes.Clear () ;
			routines.Clear () ;
			Time.timeScale = 1 ;
			quit = false ;
		}

		public static void Frame (float step = 1 / 60f) {
			Time.deltaTime = step * Time.timeScale ;
			Time.time += Time.deltaTime ;
			List<MonoBehaviour> live = Object.FindObjectsOfType<MonoBehaviour> ().ToList () ;
			foreach (MonoBehaviour b in live.Where (b => !b.started && b.gameObject.activeInHierarchy)) {
				b.started = true ;
				Call (b, "Start") ;
			}
			foreach (MonoBehaviour b in live.Where (b => b.gameObject.activeInHierarchy))
				Call (b, "Update") ;
			foreach (var i in invokes.Where (i => i.at <= Time.time).ToList ()) {
				invokes.Remove (i) ;
				if (i.owner != null)
					Call (i.owner, i.method) ;
			}
			foreach (var r in routines.Where (r => r.at <= Time.time).ToList ()) {
				routines.Remove (r) ;
				if (r.owner != null)
					Step (r.owner, r.routine) ;
			}
			foreach (var d in destroys.Where (d => d.at <= Time.time).ToList ()) {
				destroys.Remove (d) ;
				Kill (d.obj) ;
			}
			Input.lastKey = Input.key ;
			Input.wasMouse = Input.mouse ;
			if (next != null)
				Load ((int) next) ;
		}

		public static void Key (KeyCode? key) {
			Input.key = key ;
		}

		public static void Finger (bool down, Vector3 position) {
			Input.mouse = down ;
			Input.mousePosition = position ;
		}

		// One contact, as the physics would report it: trigger messages when either collider is a
		// trigger, else collision messages, enter then exit.
		public static void Touch (GameObject a, GameObject b) {
			Collider2D ca = a.GetComponent<Collider2D> (), cb = b.GetComponent<Collider2D> () ;
			bool trigger = ca.isTrigger || cb.isTrigger ;
			foreach (string phase in new[] { "Enter", "Exit" }) {
				string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D" ;
				a.SendMessage (message, trigger ? cb : new Collision2D { gameObject = b }) ;
				b.SendMessage (message, trigger ? ca : new Collision2D { gameObject = a }) ;
			}
		}

		public static void Tap (Button button) {
			if (button.gameObject.activeInHierarchy && button.interactable)
				button.onClick.Invoke () ;
		}

		internal static object Call (MonoBehaviour b, string method, object value = null) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ;
			return m?.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { value }) ;
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ())
				routines.Add ((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0))) ;
		}

		internal static void Wake (GameObject g) {
			if (loading || !g.activeInHierarchy)
				return ;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().Where (b => !b.awoken).ToList ()) {
				b.awoken = true ;
				Call (b, "Awake") ;
			}
			foreach (Transform child in g.transform.children.ToList ())
				Wake (child.gameObject) ;
		}

		static void Kill (Object obj) {
			GameObject g = (GameObject) obj ;
			if (g.destroyed)
				return ;
			g.destroyed = true ;
			foreach (Transform child in g.transform.children.ToList ())
				Kill (child.gameObject) ;
			g.transform.parent?.children.Remove (g.transform) ;
			objects.Remove (g) ;
			foreach (Component c in g.components) {
				c.destroyed = true ;
				if (c is MonoBehaviour b && b.awoken)
					Call (b, "OnDestroy") ;
			}
		}
	}

	public static class Application {

		public static string persistentDataPath {
			get {
				Directory.CreateDirectory (Engine.dataPath) ;
				return Engine.dataPath ;
			}
		}

		/// <summary>
		/// LoadLevel only asks for the scene. Frame loads it at its end, after the destroys of that
		/// frame.
		/// </summary>
		public static void LoadLevel (int index) {
			Engine.next = index ;
		}

		public static void OpenURL (string url) {
			// This only prints the address, whereas Unity opens it in the system's browser.
			Console.WriteLine ("open URL " + url) ;
		}

		public static void Quit () {
			Engine.quit = true ;
		}
	}

	public static class Time {

		public static float timeScale = 1 ;

		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }
	}

	public enum KeyCode {
		Escape = 27
	}

	public static class Input {

		internal static KeyCode? key, lastKey ;
		internal static bool mouse, wasMouse ;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey (KeyCode k) {
			return key == k ;
		}

		public static bool GetKeyUp (KeyCode k) {
			return lastKey == k && key != k ;
		}

		/// <summary>
		/// Here and in GetMouseButtonUp the button number is ignored and the one simulated pointer
		/// is reported, whereas Unity tracks each mouse button apart.
		/// </summary>
		public static bool GetMouseButtonDown (int button) {
			return mouse && !wasMouse ;
		}

		public static bool GetMouseButtonUp (int button) {
			return wasMouse && !mouse ;
		}
	}

	// PlayerPrefs live in a plain file under persistentDataPath, so they outlast the program.
	public static class PlayerPrefs {

		static string path ;
		static Dictionary<string, string> prefs ;

		static Dictionary<string, string> Prefs {
			get {
				string p = Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt") ;
				if (p != path) {
					path = p ;
					prefs = File.Exists (p) ? File.ReadAllLines (p).Select (l => l.Split ('=')).ToDictionary (l => l[0], l => l[1]) : new Dictionary<string, string> () ;
				}
				return prefs ;
			}
		}

		// The file is written only when a value changes.
		static void Set (string key, string value) {
			if (Prefs.TryGetValue (key, out string old) && old == value)
				return ;
			prefs[key] = value ;
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value)) ;
		}

		public static int GetInt (string key, int defaultValue) {
			return Prefs.TryGetValue (key, out string v) ? int.Parse (v) : defaultValue ;
		}

		public static void SetInt (string key, int value) {
			Set (key, value.ToString ()) ;
		}

		public static float GetFloat (string key, float defaultValue) {
			return Prefs.TryGetValue (key, out string v) ? float.Parse (v, System.Globalization.CultureInfo.InvariantCulture) : defaultValue ;
		}

		public static void SetFloat (string key, float value) {
			Set (key, value.ToString ("R", System.Globalization.CultureInfo.InvariantCulture)) ;
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message) ;
		}
	}

	public static class Random {

		static System.Random random = new System.Random () ;

		// The max is left out, and Range (7, 7) gives 7.
		public static int Range (int min, int max) {
			return random.Next (min, max) ;
		}
	}

	public class WaitForSeconds {

		internal float seconds ;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds ;
		}
	}

	public class Camera : Component {

		/// <summary>
		/// Any Camera found counts as main here, whereas Unity gives the first enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Object.FindObjectOfType<Camera> () ; } }

		// Screen and world coordinates are the same here.
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position ;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		public static void LoadScene (int sceneBuildIndex) {
			Engine.next = sceneBuildIndex ;
		}
	}
}
