// A plain stand-in for the Unity engine: vectors, rotations, colours and random numbers.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y); } }

		public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float sqrMagnitude { get { return Dot(this, this); } }

		public void Normalize()
		{
			float length = (float)System.Math.Sqrt(sqrMagnitude);
			// Any nonzero length is normalized here, unlike Unity, which sets a vector shorter
			// than 0.00001 to zero.
			if (length > 0f) { this = this * (1f / length); }
		}

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		// A rotation of angle degrees about axis.
		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			axis.Normalize();
			double half = angle * System.Math.PI / 360.0;
			Vector3 v = axis * (float)System.Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)System.Math.Cos(half));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f); } }

		public static implicit operator Color32(Color c) { return new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a)); }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }

		private static byte ToByte(float f) { return (byte)System.Math.Round(System.Math.Min(System.Math.Max(f, 0f), 1f) * 255f); }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Pow(float f, float p) { return (float)System.Math.Pow(f, p); }
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		// Both ends included.
		public static float Range(float min, float max) { return min + (max - min) * (float)(random.Next() / (double)(int.MaxValue - 1)); }

		// The max is left out.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}
}
