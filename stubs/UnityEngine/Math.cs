// Stand-in for the Unity engine, which can't be had here: its vector, rotation and colour types,
// with Unity's names and signatures, for the members that the game's scripts call.
using System;

namespace UnityEngine {

	public struct Vector2 {

		public float x, y ;

		public Vector2 (float x, float y) {
			this.x = x ;
			this.y = y ;
		}

		public static Vector2 zero { get { return new Vector2 () ; } }

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y) ;
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y) ;
		}
	}

	public struct Vector3 {

		public float x, y, z ;

		public Vector3 (float x, float y, float z = 0) {
			this.x = x ;
			this.y = y ;
			this.z = z ;
		}

		public static Vector3 zero { get { return new Vector3 () ; } }

		public static Vector3 right { get { return new Vector3 (1, 0) ; } }

		public static Vector3 forward { get { return new Vector3 (0, 0, 1) ; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z) ;
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z) ;
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d) ;
		}

		// As in Unity: equal when the squared distance is under 1e-10.
		public static bool operator == (Vector3 a, Vector3 b) {
			Vector3 d = a - b ;
			return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f ;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b) ;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp01 (t) ;
		}
	}

	public struct Quaternion {

		public float x, y, z, w ;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x ;
			this.y = y ;
			this.z = z ;
			this.w = w ;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1) ; } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float half = angle * Mathf.Deg2Rad / 2, sin = (float) Math.Sin (half) ;
			return new Quaternion (axis.x * sin, axis.y * sin, axis.z * sin, (float) Math.Cos (half)) ;
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w) ;
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t) ;
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1 ;
			double angle = Math.Acos (Math.Min (1, dot * sign)), sin = Math.Sin (angle) ;
			float wa = sin < 1e-6 ? 1 - t : (float) (Math.Sin ((1 - t) * angle) / sin) ;
			float wb = sign * (sin < 1e-6 ? t : (float) (Math.Sin (t * angle) / sin)) ;
			return new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w) ;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z) ;
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q) ;
			return new Vector3 (r.x, r.y, r.z) ;
		}
	}

	public static class Mathf {

		public const float Rad2Deg = 57.29578f, Deg2Rad = 0.01745329f ;

		public static float Atan2 (float y, float x) {
			return (float) Math.Atan2 (y, x) ;
		}

		public static float Clamp01 (float value) {
			return Math.Clamp (value, 0, 1) ;
		}
	}

	/// <summary>
	/// As a record struct, == compares the four floats exactly, whereas Unity's Color == also
	/// counts colours a tiny distance apart as equal. Equals is exact in both.
	/// </summary>
	public record struct Color (float r, float g, float b, float a) {

		public static Color white { get { return new Color (1, 1, 1, 1) ; } }
	}
}
