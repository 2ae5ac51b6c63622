// Stand-in for the engine (UnityEngine): its objects, components and scripts, with the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }

		/// <summary>
		/// A GameObject leaves the scene with its children at the end of the frame; a component is
		/// removed from its object then.
		/// </summary>
		public static void  Destroy (Object obj) {
			if (obj != null)
				Engine.destroyed.Add (obj);
		}

		/// <summary>
		/// Copies the object with its children and their components into the scene; fields that
		/// referred inside the original refer to the copies.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var copies = new Dictionary<Object, Object> ();
			GameObject copy = ((GameObject)original).Copy (null, copies);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			foreach (Object part in copies.Values) {
				for (Type type = part.GetType (); type != typeof(Object); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (field.GetValue (part) is Object value && copies.TryGetValue (value, out Object mapped))
							field.SetValue (part, mapped);
					}
				}
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody2D rigidbody2D {
			get { return (Rigidbody2D)GetComponent (typeof(Rigidbody2D)); }
		}

		public void  SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public Component GetComponent (Type type) {
			return components.Find (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof(T));
		}

		public static GameObject Find (string name) {
			return Engine.scene.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.scene.FindAll (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}

		internal GameObject Copy (Transform parent, Dictionary<Object, Object> copies) {
			var copy = new GameObject (name) { tag = tag, layer = layer, activeSelf = activeSelf };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			foreach (Component component in components) {
				if (component != transform) {
					Component part = component.Clone ();
					part.gameObject = copy;
					copy.components.Add (part);
					copies[component] = part;
				}
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy (copy.transform, copies);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource> (); }
		}

		public Collider2D collider2D {
			get { return GetComponent<Collider2D> (); }
		}

		public Component GetComponent (Type type) {
			return gameObject.GetComponent (type);
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Clone () {
			return (Component)MemberwiseClone ();
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		Vector3 local;
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// The world position: a child keeps its place relative to its parent.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = world;
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// The engine's log, on standard error.
		/// </summary>
		public static void  print (object message) {
			Console.Error.WriteLine (message);
		}

		public void  Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}

		/// <summary>
		/// Runs the routine on until its next yield, then once a frame.
		/// </summary>
		public void  StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ())
				Engine.routines.Add ((this, routine, Engine.frame));
		}
	}
}
