// Stand-in for Unity's math types (Vector3, Quaternion, Mathf, Random, Time): only what the game's
// scripts call; System.Numerics does the math where it can.
using System;
using NV = System.Numerics.Vector3;
using NQ = System.Numerics.Quaternion;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static implicit operator NV(Vector3 v) { return new NV(v.x, v.y, v.z); }
		public static implicit operator Vector3(NV v) { return new Vector3(v.X, v.Y, v.Z); }

		public static Vector3 zero { get { return new Vector3(); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return ((NV)this).Length(); } }
		public Vector3 normalized { get { return NV.Normalize(this); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return (NV)a + (NV)b; }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return (NV)a - (NV)b; }
		public static Vector3 operator *(Vector3 a, float d) { return (NV)a * d; }
		public static Vector3 operator *(float d, Vector3 a) { return (NV)a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return (NV)a / d; }
		// Equal when nearly so, as in Unity.
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return ((NV)this).GetHashCode(); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }

		// Turns from a towards b and eases the length, t kept within 0..1.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			float ma = a.magnitude, mb = b.magnitude;
			float angle = ma * mb == 0 ? 0 : MathF.Acos(Math.Clamp(NV.Dot(a, b) / (ma * mb), -1, 1));
			if (MathF.Sin(angle) < 1e-5f) return a + (b - a) * t;
			Vector3 dir = (a / ma * MathF.Sin((1 - t) * angle) + b / mb * MathF.Sin(t * angle)) / MathF.Sin(angle);
			return dir * (ma + (mb - ma) * t);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static implicit operator NQ(Quaternion q) { return new NQ(q.x, q.y, q.z, q.w); }
		public static implicit operator Quaternion(NQ q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

		public static Quaternion identity { get { return NQ.Identity; } }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return (NQ)a * (NQ)b; }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return NV.Transform(v, q); }

		// Degrees about z, then x, then y, as in Unity.
		public static Quaternion Euler(Vector3 e)
		{
			return NQ.CreateFromYawPitchRoll(e.y * Mathf.PI / 180, e.x * Mathf.PI / 180, e.z * Mathf.PI / 180);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return NQ.Slerp(a, b, Mathf.Clamp01(t)); }

		// Turns +z to forward with y up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			return NQ.CreateFromRotationMatrix(System.Numerics.Matrix4x4.CreateWorld(NV.Zero, -(NV)forward, NV.UnitY));
		}
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;
		public static float Sin(float f) { return MathF.Sin(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Clamp01(float value) { return Math.Clamp(value, 0, 1); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	// Set by the frame loop (Engine): the game time of this frame, the step between frames and their count.
	public static class Time
	{
		public static float time;
		public static float deltaTime = 1 / 30f;
		public static int frameCount;
	}
}
