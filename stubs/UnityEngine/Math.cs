// Plain stand-in for the Unity engine: vectors, rotations and the math helpers that the scripts call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float d = Distance (current, target);
			return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
		}

		public override string ToString () => FormattableString.Invariant ($"({x:0.00}, {y:0.00}, {z:0.00})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new (0, 0, 0, 1);

		// Rotates about z, then x, then y, in degrees.
		public static Quaternion Euler (float x, float y, float z) => Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1);

		static Quaternion Axis (float degrees, float ax, float ay, float az)
		{
			float half = degrees * MathF.PI / 360, s = MathF.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (half));
		}

		internal static Quaternion Inverse (Quaternion q) => new (-q.x, -q.y, -q.z, q.w);

		// Turns forward (z) toward the direction, keeping the world's up.
		internal static Quaternion LookRotation (Vector3 d) => Euler (MathF.Atan2 (-d.y, MathF.Sqrt (d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2 (d.x, d.z) * 180 / MathF.PI, 0);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		// Halves go to the even number, as in the engine.
		public static float Round (float f) => MathF.Round (f);
	}

	public static class Random
	{
		static readonly System.Random rng = new ();

		// The upper bound is excluded.
		public static int Range (int min, int max) => min < max ? rng.Next (min, max) : min;

		/// <summary>
		/// Unlike Unity's float Range, which includes max, this scales NextDouble, which stays
		/// below 1.
		/// </summary>
		public static float Range (float min, float max) => min + (float) rng.NextDouble () * (max - min);
	}
}
