// Stand-in for the engine (UnityEngine): the components and assets the game's scripts use, as plain state; art is a blank placeholder.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Holds the bools the scripts set. Each clip names a bool and a length in frames (no bool: the
	/// clip that plays from the start) and calls its method on the object's scripts once that bool
	/// has been true for the length.
	/// </summary>
	public class Animator : Behaviour {
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		List<Clip> clips = new List<Clip> ();

		class Clip {
			public string when, method;
			public int length, played;
		}

		public void  SetBool (string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value;
		}

		public void  AddClip (string when, int length, string method) {
			clips.Add (new Clip { when = when, length = length, method = method });
		}

		internal void  Play () {
			foreach (Clip clip in clips) {
				if (clip.when != null && !GetBool (clip.when))
					clip.played = 0;
				else if (++clip.played == clip.length)
					Engine.Send (gameObject, clip.method, null);
			}
		}

		internal override Component Clone () {
			var copy = (Animator)base.Clone ();
			copy.bools = new Dictionary<string, bool> (bools);
			copy.clips = clips.ConvertAll (c => new Clip { when = c.when, length = c.length, method = c.method });
			return copy;
		}
	}

	public class AudioSource : Behaviour {
		public bool loop;
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void  Play () {
			isPlaying = true;
		}
	}

	public class Renderer : Behaviour {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Camera : Behaviour {
	}

	/// <summary>
	/// A box around the object's position, moved by offset; a trigger only reports contacts.
	/// </summary>
	public class Collider2D : Behaviour {
		public Vector2 offset;
		public Vector2 size;
		public bool isTrigger;
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravity;
	}

	public class Sprite : Object {
	}

	public class Texture : Object {
		public int width, height;
		public TextureWrapMode wrapMode;

		public Texture (string name, int width, int height) {
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyle {
	}
}
