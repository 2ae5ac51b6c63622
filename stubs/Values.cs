// Stand-in for the engine (UnityEngine): the value types, enums and attribute the game's scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Unlike Unity's, these structs have only these conversions and, for Vector3, + and -;
		/// scaling by a float or comparing with == does not compile here.
		/// </summary>
		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01 (t);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion {
		/// <summary>
		/// This Quaternion has no components, and Instantiate ignores rotation; Unity's identity is
		/// (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity = new Quaternion ();
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Clamp01 (float value) {
			return value < 0 ? 0 : value > 1 ? 1 : value;
		}
	}

	/// <summary>
	/// Only Space is defined, while Unity's KeyCode has a member for every key.
	/// </summary>
	public enum KeyCode { Space }

	public enum TextureWrapMode { Repeat, Clamp }

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
