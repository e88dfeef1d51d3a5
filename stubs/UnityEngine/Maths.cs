// Stand-in for Unity's engine: the vector, rotation, colour and number types that the scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 down => new Vector2 (0f, -1f);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0f);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3 (0f, 0f, 1f);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01 (t);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		internal static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		internal static Vector3 Unscale (Vector3 a, Vector3 b) => new Vector3 (Div (a.x, b.x), Div (a.y, b.y), Div (a.z, b.z));
		static float Div (float a, float b) => b == 0f ? 0f : a / b;
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal static Quaternion identity => new Quaternion (0f, 0f, 0f, 1f);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			// v + 2w(q x v) + 2 q x (q x v)
			float cx = q.y * v.z - q.z * v.y, cy = q.z * v.x - q.x * v.z, cz = q.x * v.y - q.y * v.x;
			return new Vector3 (
				v.x + 2f * (q.w * cx + q.y * cz - q.z * cy),
				v.y + 2f * (q.w * cy + q.z * cx - q.x * cz),
				v.z + 2f * (q.w * cz + q.x * cy - q.y * cx));
		}

		/// <summary>Unity's order: z, then x, then y, in degrees.</summary>
		public static Quaternion Euler (float x, float y, float z) => Axis (0f, 1f, 0f, y) * Axis (1f, 0f, 0f, x) * Axis (0f, 0f, 1f, z);

		static Quaternion Axis (float ax, float ay, float az, float degrees) {
			float h = degrees * Mathf.Deg2Rad * 0.5f, s = MathF.Sin (h);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (h));
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			return new Quaternion (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t).normalized;
		}

		internal Quaternion normalized {
			get {
				float n = MathF.Sqrt (x * x + y * y + z * z + w * w);
				return n == 0f ? identity : new Quaternion (x / n, y / n, z / n, w / n);
			}
		}

		internal Quaternion inverse => new Quaternion (-x, -y, -z, w);

		internal Vector3 eulerAngles {
			get {
				float m12 = 2f * (y * z - w * x), m02 = 2f * (x * z + w * y), m22 = 1f - 2f * (x * x + y * y);
				float m10 = 2f * (x * y + w * z), m11 = 1f - 2f * (x * x + z * z);
				return new Vector3 (Wrap (MathF.Asin (Math.Clamp (-m12, -1f, 1f))), Wrap (MathF.Atan2 (m02, m22)), Wrap (MathF.Atan2 (m10, m11)));
			}
		}

		static float Wrap (float radians) {
			float d = radians * Mathf.Rad2Deg % 360f;
			return d < 0f ? d + 360f : d;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) : this (r, g, b, 1f) { }
		public static Color clear => new Color (0f, 0f, 0f, 0f);
	}

	public struct LayerMask {
		public int value;
		public static implicit operator LayerMask (int mask) => new LayerMask { value = mask };
	}

	public static class Mathf {
		internal const float Deg2Rad = MathF.PI / 180f, Rad2Deg = 180f / MathF.PI;
		internal static float Clamp01 (float t) => t < 0f ? 0f : t > 1f ? 1f : t;
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);
		public static int Max (int a, int b) => a > b ? a : b;

		static readonly int[] perm = MakePermutation ();

		static int[] MakePermutation () {
			var p = new int[512];
			var rng = new System.Random (0);
			for (int i = 0; i < 256; i++) p [i] = i;
			for (int i = 255; i > 0; i--) { int j = rng.Next (i + 1); (p [i], p [j]) = (p [j], p [i]); }
			for (int i = 0; i < 256; i++) p [256 + i] = p [i];
			return p;
		}

		/// <summary>2D gradient noise in 0..1, smooth, repeating every 256 units.</summary>
		public static float PerlinNoise (float x, float y) {
			int xi = (int)MathF.Floor (x) & 255, yi = (int)MathF.Floor (y) & 255;
			float xf = x - MathF.Floor (x), yf = y - MathF.Floor (y);
			float u = Fade (xf), v = Fade (yf);
			float n00 = Grad (perm [perm [xi] + yi], xf, yf), n10 = Grad (perm [perm [xi + 1] + yi], xf - 1f, yf);
			float n01 = Grad (perm [perm [xi] + yi + 1], xf, yf - 1f), n11 = Grad (perm [perm [xi + 1] + yi + 1], xf - 1f, yf - 1f);
			float n = Lerp (Lerp (n00, n10, u), Lerp (n01, n11, u), v);
			// Clamped to 0..1 here, whereas Unity's PerlinNoise may return values slightly below 0
			// or above 1.
			return Clamp01 ((n + 1f) * 0.5f);
		}

		static float Fade (float t) => t * t * t * (t * (t * 6f - 15f) + 10f);

		static float Grad (int hash, float x, float y) {
			switch (hash & 3) {
			case 0: return x + y;
			case 1: return -x + y;
			case 2: return x - y;
			default: return -x - y;
			}
		}
	}

	public static class Random {
		static readonly System.Random rng = new System.Random ();
		public static int Range (int min, int max) => max > min ? rng.Next (min, max) : min;
		/// <summary>
		/// max itself never comes back, since NextDouble stays below 1; Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range (float min, float max) => min + (float)rng.NextDouble () * (max - min);
	}
}
