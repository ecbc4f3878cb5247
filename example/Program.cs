// The start: does what Unity would do to run the game, loading scene 0 and running frames, and
// plays it from commands typed a line at a time, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program {

	public static void Main () {
		// Engine.dataPath is the folder where PlayerPrefs and savedGames.nik are kept. Commands
		// are then read until input runs out or Application.Quit sets Engine.quit, and the screen
		// is printed again after each command.
		Begin (Engine.dataPath) ;
		Console.WriteLine (Screen ()) ;
		string line ;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Run (line) ;
			Console.WriteLine (Screen ()) ;
		}
	}

	public static void Begin (string dataPath) {
		// With the invariant culture, float.Parse of typed numbers and the printed positions use a
		// dot on every machine, so "shoot 1.5 2" reads the same everywhere.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture ;
		// Reset first, so Begin can be called again: objects, pending Invoke calls, coroutines and
		// delayed destroys from an earlier run go, and the time scale returns to 1.
		Engine.Reset () ;
		Engine.dataPath = dataPath ;
		Scenes.Register () ;
		// Register has to come first, because Load runs the builder stored for the index. The
		// Frame that follows gives scene 0's scripts their Start.
		Engine.Load (0) ;
		Engine.Frame () ;
	}

	// Runs one command, then one frame.
	public static void Run (string command) {
		// Accepted forms are "tap NAME", "back", "shoot X Y", "hit INDEX", "land", "set NAME
		// VALUE" and "wait SECONDS". Any other first word only advances one frame.
		string[] words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries) ;
		switch (words[0]) {
			case "tap":
				// Taps the first live button with that name. A button that is hidden or not
				// interactable is passed to Tap, which ignores it.
				Engine.Tap (Live<Button> ().First (b => b.gameObject.name == words[1])) ;
				break ;
			case "back":
				// Escape is held for one frame and then let go, so during the frame at the end of
				// Run, lastKey is Escape and key is null, and GetKeyUp (Escape) is true.
				Engine.Key (KeyCode.Escape) ;
				Engine.Frame () ;
				Engine.Key (null) ;
				break ;
			case "shoot":
				// Press at (x, y), hold for half a second (30 frames) so scripts see the finger
				// down, then release at wherever mousePosition now is.
				Engine.Finger (true, new Vector3 (float.Parse (words[1]), float.Parse (words[2]))) ;
				Wait (0.5f) ;
				Engine.Finger (false, Input.mousePosition) ;
				break ;
			case "hit":
				GameObject item = Board ()[int.Parse (words[1])] ;
				// Each ball in flight touches the item, one frame apart. The loop stops as soon as
				// item compares equal to null.
				foreach (GameObject ball in Balls ().TakeWhile (b => item != null)) {
					Engine.Touch (ball, item) ;
					Engine.Frame () ;
				}
				break ;
			case "land":
				// The floor is the object holding FootarManege, and every ball in flight meets it,
				// one frame apart.
				GameObject floor = Object.FindObjectOfType<FootarManege> ().gameObject ;
				foreach (GameObject ball in Balls ()) {
					Engine.Touch (ball, floor) ;
					Engine.Frame () ;
				}
				break ;
			case "set":
				// The slider's value is set directly, with no drag in between.
				Live<Slider> ().First (s => s.gameObject.name == words[1]).value = float.Parse (words[2]) ;
				break ;
			case "wait":
				Wait (float.Parse (words[1])) ;
				break ;
		}
		Engine.Frame () ;
	}

	static void Wait (float seconds) {
		// Each frame is 1/60 s, so 0.5 s gives 30 frames, 0.01 s rounds 0.6 up to 1 frame, and
		// 0.005 s rounds 0.3 down to none.
		for (int i = 0; i < Math.Round (seconds * 60); i++)
			Engine.Frame () ;
	}

	static T[] Live<T> () where T : Object {
		return Object.FindObjectsOfType<T> () ;
	}

	// The balls in flight: a ball that has landed has no gravity left.
	public static List<GameObject> Balls () {
		return Live<Rigidbody2D> ().Where (b => b.gravityScale != 0).Select (b => b.gameObject).ToList () ;
	}

	// The board's items, in the order of FootarManege.Rows and their children.
	public static List<GameObject> Board () {
		// Null rows are skipped, so index i in "hit i" is line i of the board part of Screen.
		return FootarManege.Rows.Where (r => r != null).SelectMany (r => Enumerable.Range (0, r.transform.childCount).Select (i => r.transform.GetChild (i).gameObject)).ToList () ;
	}

	public static Text Label (GameObject item) {
		// Only items tagged Dusman have a label, the Text under their child Canvas. Every other
		// item gives null.
		return item.tag == "Dusman" ? item.transform.Find ("Canvas").GetComponentInChildren<Text> () : null ;
	}

	public static string Screen () {
		List<GameObject> board = Board () ;
		// Block labels are left out of the list of plain texts and printed on their board line
		// instead, for example "3 Dusman 12 at 0.5 -1.25".
		List<Text> labels = board.Select (Label).ToList () ;
		List<string> lines = new List<string> { "scene " + Engine.scene } ;
		lines.AddRange (Live<Text> ().Where (t => !labels.Contains (t)).Select (t => t.gameObject.name + ": " + t.text)) ;
		lines.AddRange (Live<TextMesh> ().Select (t => t.gameObject.name + ": " + t.text)) ;
		// "(off)" marks a button that is not interactable, which tap would ignore.
		lines.AddRange (Live<Button> ().Select (b => "[" + b.gameObject.name + "]" + (b.interactable ? "" : " (off)"))) ;
		lines.AddRange (Live<Slider> ().Select (s => s.gameObject.name + " = " + s.value)) ;
		lines.Add ("balls: " + Balls ().Count) ;
		for (int i = 0; i < board.Count; i++) {
			Vector3 p = board[i].transform.position ;
			lines.Add (i + " " + board[i].tag + (labels[i] == null ? "" : " " + labels[i].text) + " at " + p.x.ToString ("0.###") + " " + p.y.ToString ("0.###")) ;
		}
		return string.Join ("\n", lines) ;
	}
}
