// Stand-in for the Unity engine's value types and maths: vectors, Quaternion (Euler angles in
// Unity's Z, X, Y order), Color, Rect, Ray, Mathf and Random.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero {
			get { return new Vector2(0, 0); }
		}

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) {
			t = Mathf.Clamp01(t);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized {
			// Unity returns zero for any magnitude at or below 1e-5, but this stub divides
			// whenever the magnitude is above exactly zero, so a tiny vector is scaled up to unit
			// length.
			get { return magnitude > 0 ? this / magnitude : zero; }
		}

		public static float Magnitude(Vector3 v) {
			return v.magnitude;
		}

		public static float Dot(Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp01(t);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		/// <summary>
		/// Unity's == is approximate and is true when the squared distance is below about 1e-10,
		/// but this stub compares components exactly, so == and Equals are false after any float
		/// rounding difference.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals(object o) {
			return o is Vector3 && this == (Vector3)o;
		}

		public override int GetHashCode() {
			return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		}

		public override string ToString() {
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector4 {
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Vector4 zero {
			get { return new Vector4(0, 0, 0, 0); }
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion(0, 0, 0, 1); }
		}

		internal static Quaternion Axis(float degrees, float ax, float ay, float az) {
			double h = degrees * Mathf.Deg2Rad / 2;
			float s = (float)Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
		}

		/// <summary>
		/// Rotates about z, then x, then y, as Unity does.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		}

		public static Quaternion Euler(Vector3 e) {
			return Euler(e.x, e.y, e.z);
		}

		public static Quaternion Inverse(Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public Vector3 eulerAngles {
			get {
				double ex = Math.Asin(Math.Max(-1, Math.Min(1, -2 * (y * z - w * x))));
				double ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(double radians) {
			float d = (float)(radians * Mathf.Rad2Deg) % 360f;
			return d < 0 ? d + 360f : d;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white {
			get { return new Color(1, 1, 1); }
		}

		public float this[int index] {
			set {
				switch (index) {
				case 0: r = value; break;
				case 1: g = value; break;
				case 2: b = value; break;
				// Unity's Color indexer throws for an index outside 0 to 3 and also has a getter,
				// but here any other index writes alpha and the indexer can only be set.
				default: a = value; break;
				}
			}
		}

		public static implicit operator Color(Vector4 v) {
			return new Color(v.x, v.y, v.z, v.w);
		}

		public override string ToString() {
			return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	/// <summary>
	/// A screen area; there are no pixels to read from it.
	/// </summary>
	public struct Rect {
		/// <summary>
		/// Unity's Rect stores its position and size, but this stub ignores every argument, so a
		/// Rect carries no values.
		/// </summary>
		public Rect(float x, float y, float width, float height) {
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Mathf {
		const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Random {
		static System.Random rng = new System.Random();

		public static int seed {
			set { rng = new System.Random(value); }
		}

		public static float value {
			get { return (float)rng.NextDouble(); }
		}

		/// <summary>
		/// The upper bound is left out; an empty range gives min.
		/// </summary>
		public static int Range(int min, int max) {
			return max > min ? rng.Next(min, max) : min;
		}

		public static float Range(float min, float max) {
			return min + (max - min) * value;
		}
	}
}
