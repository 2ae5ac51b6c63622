// Stand-in for the engine (UnityEngine): time, input, screen, GUI, 2D physics settings and level loading, as the game's scripts call them.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public const float deltaTime = 1f / 64;

		public static float time {
			get { return Engine.frame * deltaTime; }
		}
	}

	public static class Random {
		static System.Random numbers = new System.Random ();

		/// <summary>
		/// An int from min up to max, max excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return numbers.Next (min, max);
		}
	}

	/// <summary>
	/// A key the host presses ("Jump", "Fire1", "Fire2", "Space") reads as down for that frame.
	/// </summary>
	public static class Input {
		internal static HashSet<string> pressed = new HashSet<string> ();

		public static void  Press (string key) {
			pressed.Add (key);
		}

		public static bool GetButtonDown (string buttonName) {
			return pressed.Contains (buttonName);
		}

		public static bool GetKeyDown (KeyCode key) {
			return pressed.Contains (key.ToString ());
		}
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	/// <summary>
	/// Records what is drawn this frame, text or texture name, so the host can show the screen.
	/// </summary>
	public static class GUI {
		public static List<string> drawn = new List<string> ();

		public static void  Label (Rect position, string text, GUIStyle style) {
			drawn.Add (text);
		}

		public static void  Box (Rect position, string text, GUIStyle style) {
			drawn.Add (text);
		}

		public static void  DrawTexture (Rect position, Texture image) {
			drawn.Add (image.name);
		}

		public static void  DrawTextureWithTexCoords (Rect position, Texture image, Rect texCoords) {
			drawn.Add (image.name);
		}
	}

	public static class Physics2D {
		static HashSet<(int, int)> ignored = new HashSet<(int, int)> ();

		public static void  IgnoreLayerCollision (int layer1, int layer2, bool ignore) {
			if (ignore) {
				ignored.Add ((layer1, layer2));
				ignored.Add ((layer2, layer1));
			} else {
				ignored.Remove ((layer1, layer2));
				ignored.Remove ((layer2, layer1));
			}
		}

		public static bool GetIgnoreLayerCollision (int layer1, int layer2) {
			return ignored.Contains ((layer1, layer2));
		}
	}

	public static class Application {
		/// <summary>
		/// The scene the host registered under this name replaces the current one at the end of
		/// the frame.
		/// </summary>
		public static void  LoadLevel (string name) {
			Engine.nextLevel = name;
		}
	}
}
