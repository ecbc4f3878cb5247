// Stand-in for the Unity engine, which can't be had here: the UI components and the event that a
// button calls, with Unity's names and signatures. A tap reaches onClick through Engine.Tap.
namespace UnityEngine.Events {

	public delegate void UnityAction () ;

	public class UnityEvent {

		event UnityAction calls ;

		public void AddListener (UnityAction call) {
			calls += call ;
		}

		public void Invoke () {
			calls?.Invoke () ;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		public string text ;
	}

	public class Image : Component {

		public Sprite sprite ;
	}

	public class Slider : Component {

		public float value ;
	}

	public class Button : Component {

		public bool interactable = true ;
		public Events.UnityEvent onClick = new Events.UnityEvent () ;

		public Image image { get { return GetComponent<Image> () ; } }
	}
}
