// Stand-in for the engine's host loop (not engine API): loads the scenes the host registered and plays one frame per call,
// with a plain 2D physics step; messages, clip events and Invoke find script methods by name, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class Engine {
		public static Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		public static List<GameObject> scene = new List<GameObject> ();
		public static int frame;
		internal static string nextLevel;
		internal static List<Object> destroyed = new List<Object> ();
		internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static List<(MonoBehaviour owner, IEnumerator routine, int frame)> routines = new List<(MonoBehaviour, IEnumerator, int)> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		public static void  Load (string level) {
			scene.Clear ();
			destroyed.Clear ();
			invokes.Clear ();
			routines.Clear ();
			started.Clear ();
			touching.Clear ();
			nextLevel = null;
			levels[level] ();
		}

		/// <summary>
		/// Takes the object and its children out of the scene: a prefab is not found, updated or
		/// touched; its clones are.
		/// </summary>
		public static GameObject Prefab (GameObject prefab) {
			TakeOut (prefab);
			return prefab;
		}

		public static void  Frame () {
			frame++;
			foreach (MonoBehaviour script in Live<MonoBehaviour> ()) {
				if (started.Add (script))
					Call (script, "Start", null);
			}
			Run ("FixedUpdate");
			Step ();
			Run ("Update");
			foreach (var call in invokes.ToArray ()) {
				if (call.time <= Time.time && invokes.Remove (call) && Live (call.owner))
					Call (call.owner, call.method, null);
			}
			foreach (var run in routines.ToArray ()) {
				if (run.frame < frame && (!Live (run.owner) || !run.routine.MoveNext ()))
					routines.Remove (run);
			}
			foreach (Animator animator in Live<Animator> ())
				animator.Play ();
			GUI.drawn.Clear ();
			Run ("OnGUI");
			foreach (Object gone in destroyed) {
				if (gone is Component component) {
					component.gameObject.components.Remove (component);
				} else if (gone is GameObject o) {
					o.transform.parent?.children.Remove (o.transform);
					TakeOut (o);
				}
			}
			destroyed.Clear ();
			if (nextLevel != null)
				Load (nextLevel);
			Input.pressed.Clear ();
		}

		/// <summary>
		/// Sends a message to the enabled scripts of an active object in the scene.
		/// </summary>
		internal static void  Send (GameObject target, string method, object argument) {
			foreach (Component component in target.components.ToArray ()) {
				if (component is MonoBehaviour script && Live (script))
					Call (script, method, argument);
			}
		}

		static void  Run (string method) {
			foreach (MonoBehaviour script in Live<MonoBehaviour> ()) {
				if (started.Contains (script))
					Call (script, method, null);
			}
		}

		static void  Call (MonoBehaviour script, string method, object argument) {
			MethodInfo found = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				found?.Invoke (script, found.GetParameters ().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		static bool Live (Behaviour part) {
			return part.enabled && part.gameObject.activeInHierarchy && scene.Contains (part.gameObject);
		}

		static List<T> Live<T> () where T : Component {
			var found = new List<T> ();
			foreach (GameObject o in scene.ToArray ()) {
				if (o.activeInHierarchy) {
					foreach (Component component in o.components) {
						if (component is T part && !(component is Behaviour b && !b.enabled))
							found.Add (part);
					}
				}
			}
			return found;
		}

		static void  TakeOut (GameObject gone) {
			scene.Remove (gone);
			foreach (Transform child in gone.transform.children)
				TakeOut (child.gameObject);
		}

		/// <summary>
		/// Bodies fall under their gravity and move by their velocity; one that comes down onto a
		/// solid box stands on it. Each new overlap of two boxes sends OnTriggerEnter2D when either
		/// is a trigger, else OnCollisionEnter2D, to the scripts on each box's own object.
		/// </summary>
		static void  Step () {
			List<Collider2D> boxes = Live<Collider2D> ();
			foreach (Rigidbody2D body in Live<Rigidbody2D> ()) {
				body.velocity.y -= body.gravity * Time.deltaTime;
				Vector3 before = body.transform.position;
				body.transform.position = before + new Vector3 (body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
				foreach (Collider2D own in boxes) {
					if (own.gameObject != body.gameObject || own.isTrigger)
						continue;
					foreach (Collider2D other in boxes) {
						float top = Middle (other).y + other.size.y / 2;
						if (!other.isTrigger && body.velocity.y <= 0 && Meet (own, other) && before.y + own.offset.y - own.size.y / 2 >= top - 0.01f) {
							Vector3 position = body.transform.position;
							position.y = top - own.offset.y + own.size.y / 2;
							body.transform.position = position;
							body.velocity.y = 0;
						}
					}
				}
			}
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					Collider2D a = boxes[i], b = boxes[j];
					if (!Meet (a, b))
						continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b)) || touching.Contains ((b, a)))
						continue;
					if (a.isTrigger || b.isTrigger) {
						Send (a.gameObject, "OnTriggerEnter2D", b);
						Send (b.gameObject, "OnTriggerEnter2D", a);
					} else {
						Send (a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						Send (b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			}
			touching = now;
		}

		static Vector3 Middle (Collider2D box) {
			return box.transform.position + box.offset;
		}

		static Transform Root (Transform t) {
			return t.parent == null ? t : Root (t.parent);
		}

		static bool Meet (Collider2D a, Collider2D b) {
			Vector3 p = Middle (a), q = Middle (b);
			return Root (a.transform) != Root (b.transform)
				&& !Physics2D.GetIgnoreLayerCollision (a.gameObject.layer, b.gameObject.layer)
				&& Math.Abs (p.x - q.x) <= (a.size.x + b.size.x) / 2 + 0.01f
				&& Math.Abs (p.y - q.y) <= (a.size.y + b.size.y) / 2 + 0.01f;
		}
	}
}
