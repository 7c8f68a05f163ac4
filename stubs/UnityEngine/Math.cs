// Stand-in for part of Unity 4's UnityEngine, not the engine itself: vectors, rotations, rays,
// planes and the math helpers the game's scripts call. System.Numerics does the quaternion work.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 down => new Vector3 (0, -1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);

		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		/// <summary>
		/// Gives zero only for an exact zero length, whereas Unity gives zero for any vector
		/// shorter than a small threshold.
		/// </summary>
		internal Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
		/// <summary>
		/// Compares each component exactly, whereas Unity's == also counts vectors within a small
		/// tolerance as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object o) => o is Vector3 v && v == this;
		public override int GetHashCode () => HashCode.Combine (x, y, z);
		/// <summary>
		/// Prints two decimals, whereas Unity 4's ToString prints one.
		/// </summary>
		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";

		internal static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		internal static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		internal static Vector3 Divide (Vector3 a, Vector3 b) => new Vector3 (a.x / b.x, a.y / b.y, a.z / b.z);

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + toTarget / distance * maxDistanceDelta;
		}

		public static Vector3 ClampMagnitude (Vector3 vector, float maxLength) => vector.magnitude > maxLength ? vector.normalized * maxLength : vector;
	}

	public struct Quaternion
	{
		Numerics.Quaternion q;

		Quaternion (Numerics.Quaternion q)
		{
			this.q = q;
		}

		internal static Quaternion identity => new Quaternion (Numerics.Quaternion.Identity);
		internal static Quaternion Inverse (Quaternion r) => new Quaternion (Numerics.Quaternion.Inverse (r.q));

		/// <summary>Turns z degrees about z, then x about x, then y about y, as the engine does.</summary>
		public static Quaternion Euler (float x, float y, float z) =>
			new Quaternion (Numerics.Quaternion.CreateFromYawPitchRoll (y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * new Vector3 (1, 0, 0);
				return new Vector3 (Degrees (MathF.Asin (Math.Clamp (-f.y, -1, 1))), Degrees (MathF.Atan2 (f.x, f.z)), Degrees (MathF.Atan2 (r.y, u.y)));
			}
		}

		static float Degrees (float radians) => (radians / Mathf.Deg2Rad % 360 + 360) % 360;

		public static Quaternion LookRotation (Vector3 forward) => forward.magnitude == 0 ? identity :
			Euler (MathF.Atan2 (-forward.y, MathF.Sqrt (forward.x * forward.x + forward.z * forward.z)) / Mathf.Deg2Rad, MathF.Atan2 (forward.x, forward.z) / Mathf.Deg2Rad, 0);

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion (Numerics.Quaternion.Slerp (a.q, b.q, Mathf.Clamp01 (t)));
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.q * b.q);

		public static Vector3 operator * (Quaternion rotation, Vector3 v)
		{
			Numerics.Vector3 turned = Numerics.Vector3.Transform (new Numerics.Vector3 (v.x, v.y, v.z), rotation.q);
			return new Vector3 (turned.X, turned.Y, turned.Z);
		}
	}

	public static class Mathf
	{
		internal const float Deg2Rad = MathF.PI / 180;
		public static float Abs (float f) => Math.Abs (f);
		public static float Floor (float f) => MathF.Floor (f);
		public static float Clamp01 (float value) => Math.Clamp (value, 0, 1);
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);

		/// <summary>Lerps the short way round, through the wrap at 360 degrees.</summary>
		public static float LerpAngle (float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180)
				delta -= 360;
			return a + delta * Clamp01 (t);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		/// <summary>The maximum is exclusive.</summary>
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint (float distance) => origin + direction * distance;
	}

	public struct Plane
	{
		Vector3 normal;
		float distance;

		public void SetNormalAndPosition (Vector3 inNormal, Vector3 inPoint)
		{
			normal = inNormal.normalized;
			distance = -Vector3.Dot (normal, inPoint);
		}

		/// <summary>Gives the distance along the ray to the plane; false when parallel or behind.</summary>
		public bool Raycast (Ray ray, out float enter)
		{
			float along = Vector3.Dot (ray.direction, normal);
			enter = along == 0 ? 0 : -(Vector3.Dot (ray.origin, normal) + distance) / along;
			return along != 0 && enter > 0;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color (1, 0, 0);
		public static Color green => new Color (0, 1, 0);
		public static Color cyan => new Color (0, 1, 1);
		public static Color magenta => new Color (1, 0, 1);
	}
}
