// Stand-in for the Unity engine, which can't be had here: objects, components and the transform
// hierarchy, with Unity's names and signatures, for the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name ;
		internal bool destroyed ;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool deadA = a is null || a.destroyed, deadB = b is null || b.destroyed ;
			return deadA || deadB ? deadA && deadB : ReferenceEquals (a, b) ;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b) ;
		}

		public static T Instantiate<T> (T original) where T : Object {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> () ;
			// This stub casts the original to GameObject, so passing a component throws
			// InvalidCastException, whereas Unity also accepts a component, clones its GameObject
			// and returns the copied component.
			GameObject source = (GameObject) (Object) original, copy = Copy (source, null, copies) ;
			copy.transform.localPosition = source.transform.position ;
			copy.transform.localRotation = source.transform.rotation ;
			// References inside the copied hierarchy point to the copies.
			foreach (Component c in copies.Values.OfType<Component> ())
				for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue (c) is Object o && copies.TryGetValue (o, out Object to))
							f.SetValue (c, to) ;
			Engine.Wake (copy) ;
			return (T) (Object) copy ;
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			T copy = Instantiate (original) ;
			((GameObject) (Object) copy).transform.position = position ;
			((GameObject) (Object) copy).transform.rotation = rotation ;
			return copy ;
		}

		static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = (GameObject) source.MemberwiseClone () ;
			copy.kept = false ;
			copies[source] = copy ;
			copy.components = source.components.Select (c => {
				Component k = (Component) c.MemberwiseClone () ;
				k.gameObject = copy ;
				if (k is MonoBehaviour b)
					b.awoken = b.started = false ;
				copies[c] = k ;
				return k ;
			}).ToList () ;
			copy.transform = (Transform) copies[source.transform] ;
			copy.transform.children = new List<Transform> () ;
			copy.transform.parent = parent ;
			parent?.children.Add (copy.transform) ;
			Engine.objects.Add (copy) ;
			foreach (Transform child in source.transform.children)
				Copy (child.gameObject, copy.transform, copies) ;
			return copy ;
		}

		public static void Destroy (Object obj, float t = 0) {
			Engine.destroys.Add ((obj, Time.time + t)) ;
		}

		/// <summary>
		/// Only a GameObject is accepted here, and a component would fail the cast, whereas Unity
		/// also takes a component and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject) target).kept = true ;
		}

		public static T FindObjectOfType<T> () where T : Object {
			return FindObjectsOfType<T> ().FirstOrDefault () ;
		}

		// Active objects only, the earliest created first.
		public static T[] FindObjectsOfType<T> () where T : Object {
			return Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray () ;
		}
	}

	public sealed class GameObject : Object {

		public string tag = "Untagged" ;
		public Transform transform ;
		internal List<Component> components = new List<Component> () ;
		internal bool active = true, kept ;

		public GameObject (string name = "New Game Object") {
			this.name = name ;
			transform = new Transform () ;
			transform.gameObject = this ;
			components.Add (transform) ;
			Engine.objects.Add (this) ;
		}

		public GameObject gameObject { get { return this ; } }

		public bool activeSelf { get { return active ; } }

		public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy) ; } }

		public void SetActive (bool value) {
			active = value ;
			Engine.Wake (this) ;
		}

		public T AddComponent<T> () where T : Component {
			T component = (T) Activator.CreateInstance (typeof (T)) ;
			component.gameObject = this ;
			components.Add (component) ;
			Engine.Wake (this) ;
			return component ;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault () ;
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (b, methodName, value) ;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform ; } }

		public string tag { get { return gameObject.tag ; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> () ;
		}

		public T GetComponentInChildren<T> () {
			T found = GetComponent<T> () ;
			// Inactive children are searched too in this stub, whereas Unity's
			// GetComponentInChildren() skips inactive objects by default.
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild (i).GetComponentInChildren<T> () ;
			return found ;
		}
	}

	public class MonoBehaviour : Component {

		internal bool awoken, started ;

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.time + time)) ;
		}

		public void StartCoroutine (string methodName) {
			Engine.Step (this, (System.Collections.IEnumerator) Engine.Call (this, methodName)) ;
		}
	}

	public class Transform : Component {

		internal Transform parent ;
		internal List<Transform> children = new List<Transform> () ;
		public Vector3 localPosition ;
		public Quaternion localRotation = Quaternion.identity ;

		public Vector3 position {
			get { return parent is null ? localPosition : parent.position + parent.rotation * localPosition ; }
			set { localPosition = parent is null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position) ; }
		}

		public Quaternion rotation {
			get { return parent is null ? localRotation : parent.rotation * localRotation ; }
			set { localRotation = parent is null ? value : Quaternion.Inverse (parent.rotation) * value ; }
		}

		public Vector3 right { get { return rotation * Vector3.right ; } }

		public Vector3 forward { get { return rotation * Vector3.forward ; } }

		public int childCount { get { return children.Count ; } }

		public Transform GetChild (int index) {
			return children[index] ;
		}

		public Transform Find (string n) {
			// Only a direct child with exactly this name matches here, whereas Unity's Find also
			// accepts a slash-separated path to a deeper child.
			return children.FirstOrDefault (c => c.gameObject.name == n) ;
		}

		public void SetParent (Transform p) {
			Vector3 world = position ;
			Quaternion worldRotation = rotation ;
			parent?.children.Remove (this) ;
			parent = p ;
			p?.children.Add (this) ;
			position = world ;
			rotation = worldRotation ;
		}
	}
}
