/*
 * Stand-in for Unity's value types and the components the scripts use: Vector3, Quaternion, Color,
 * Camera, Sprite, SpriteRenderer, AudioSource and Animator. Nothing is drawn or heard; the host
 * describes what each shows.
 */
using System;

namespace UnityEngine {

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

		/// <summary>Moves current toward target by at most maxDistanceDelta, stopping on it.</summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float distance = (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			float k = maxDistanceDelta / distance;
			return new Vector3 (current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
		}

		public override string ToString () {
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	/// <summary>A rotation, kept as its Euler angles.</summary>
	public struct Quaternion {
		float x, y, z;

		public static Quaternion identity => new Quaternion ();

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { x = x, y = y, z = z };
		}

		public override string ToString () {
			return new Vector3 (x, y, z).ToString ();
		}
	}

	public struct Color : IEquatable<Color> {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1, 1, 1, 1);
		public static Color red => new Color (1, 0, 0, 1);
		public static Color green => new Color (0, 1, 0, 1);
		public static Color gray => new Color (0.5f, 0.5f, 0.5f, 1);

		public bool Equals (Color other) {
			return r == other.r && g == other.g && b == other.b && a == other.a;
		}

		public override bool Equals (object obj) {
			return obj is Color other && Equals (other);
		}

		public override int GetHashCode () {
			return HashCode.Combine (r, g, b, a);
		}

		public static bool operator == (Color x, Color y) {
			return x.Equals (y);
		}

		public static bool operator != (Color x, Color y) {
			return !x.Equals (y);
		}

		public override string ToString () {
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	/// <summary>Views orthographicSize up and down and orthographicSize * aspect left and right of its x and y.</summary>
	public class Camera : Behaviour {
		public float aspect;
		public float orthographicSize;
	}

	public class Sprite : Object {
	}

	public struct Bounds {
		public Vector3 size;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public bool enabled = true;
		public string sortingLayerName;
		internal bool inView;

		/// <summary>A placeholder sprite is one unit by one.</summary>
		public Bounds bounds => new Bounds { size = sprite ? new Vector3 (1, 1, 0) : new Vector3 () };
	}

	/// <summary>A sound plays for a second after Play; one that loops plays until Stop.</summary>
	public class AudioSource : Behaviour {
		public bool loop;
		float playedAt = float.NaN;

		public bool isPlaying => loop ? !float.IsNaN (playedAt) : Time.time - playedAt < 1f;

		public void Play () {
			playedAt = Time.time;
		}

		public void Stop () {
			playedAt = float.NaN;
		}
	}

	public class Animator : Behaviour {
		public string state;

		public void Play (string stateName) {
			state = stateName;
		}
	}
}
