// Stand-in for the Unity engine, which is not rebuilt here: the value types and maths the scripts call.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator * (Vector3 v, float d) => new Vector3 (v.x * d, v.y * d, v.z * d);
	}

	public struct Quaternion {
		/// <summary>
		/// Unity's identity holds the components (0, 0, 0, 1); this struct has no components at
		/// all, so a rotation here carries nothing.
		/// </summary>
		public static Quaternion identity => new Quaternion ();
	}

	public struct Color {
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
		public static Color blue => new Color (0, 0, 1, 1);
		public static Color yellow => new Color (1, 0.92f, 0.016f, 1);
		public static Color cyan => new Color (0, 1, 1, 1);
		public static Color magenta => new Color (1, 0, 1, 1);

		public static Color Lerp (Color a, Color b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString () => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public static class Mathf {
		public const float PI = (float) Math.PI;

		public static float Cos (float f) => (float) Math.Cos (f);

		public static float Sin (float f) => (float) Math.Sin (f);

		public static float MoveTowards (float current, float target, float maxDelta) => Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		// The upper bound is exclusive, as in Unity's integer Range.
		public static int Range (int min, int max) => random.Next (min, max);
	}
}
