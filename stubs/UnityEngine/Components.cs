// Stand-in for the Unity engine, which can't be had here: the built-in components and assets that
// the game's scripts use, with Unity's names and signatures. Sounds are printed, not played.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody2D : Component {

		public Vector2 velocity ;
		public float gravityScale = 1 ;

		public void AddForce (Vector2 force) {
			velocity = new Vector2 (velocity.x + force.x, velocity.y + force.y) ;
		}
	}

	public class Collider2D : Component {

		public bool isTrigger ;
	}

	public class Collision2D {

		public GameObject gameObject ;
	}

	public class Renderer : Component {

		internal Color materialColor = Color.white ;

		public Material material { get { return new Material { renderer = this } ; } }
	}

	public class Material {

		internal Renderer renderer ;

		public Color color { get { return renderer.materialColor ; } set { renderer.materialColor = value ; } }
	}

	public class SpriteRenderer : Renderer {

		public Color color = Color.white ;
	}

	public class Animator : Component {

		// The clips' animation events, which the scene gives: state -> method sent when it plays.
		public Dictionary<string, string> events = new Dictionary<string, string> () ;
		// The state last played.
		public string state ;
		Dictionary<string, bool> bools = new Dictionary<string, bool> () ;

		public void Play (string stateName) {
			state = stateName ;
			if (events.TryGetValue (stateName, out string method))
				gameObject.SendMessage (method) ;
		}

		public void SetBool (string name, bool value) {
			bools[name] = value ;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value ;
		}
	}

	public class TextMesh : Component {

		public string text ;
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {

		public AudioClip clip ;
		public float volume = 1 ;
		public bool loop ;

		public void Play () {
			Console.WriteLine ("sound " + clip.name + " volume " + volume) ;
		}

		public void Stop () {
			Console.WriteLine ("stop " + clip.name) ;
		}
	}
}
