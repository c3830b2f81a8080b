// Stand-in for the Unity engine (namespace UnityEngine), not the engine itself: vectors, rotations
// and the transform. The rotation maths is System.Numerics'.
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// A zero vector stays zero, as in Unity.
		/// </summary>
		public void Normalize()
		{
			float magnitude = (float)System.Math.Sqrt(x * x + y * y);
			this = magnitude > 1e-5f ? new Vector2(x / magnitude, y / magnitude) : new Vector2(0f, 0f);
		}

		public static Vector2 operator *(Vector2 v, float d)
		{
			return new Vector2(v.x * d, v.y * d);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// Degrees about z, then x, then y.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return Transform.From(Num.Quaternion.CreateFromYawPitchRoll(Transform.Radians(y), Transform.Radians(x), Transform.Radians(z)));
		}

		/// <summary>
		/// Turns by b, then by a.
		/// </summary>
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return Transform.From(Transform.To(a) * Transform.To(b));
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// Position, rotation and scale in the world; the parent counts for activity only.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0f, 0f, 0f, 1f);
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent;

		public Quaternion localRotation
		{
			get { return rotation; }
			set { rotation = value; }
		}

		/// <summary>
		/// Moves in the transform's own space.
		/// </summary>
		public void Translate(float x, float y, float z)
		{
			position = position + From(Num.Vector3.Transform(new Num.Vector3(x, y, z), To(rotation)));
		}

		/// <summary>
		/// Turns by Euler angles in degrees, in the transform's own space.
		/// </summary>
		public void Rotate(Vector3 eulerAngles)
		{
			rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Num.Quaternion turn = Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(To(axis)), Radians(angle));
			position = point + From(Num.Vector3.Transform(To(position - point), turn));
			rotation = From(turn * To(rotation));
		}

		/// <summary>
		/// Faces the point, with y up.
		/// </summary>
		public void LookAt(Vector3 target)
		{
			Num.Vector3 forward = To(target - position);
			if (Num.Vector3.Cross(Num.Vector3.UnitY, forward).LengthSquared() > 0f)
			{
				rotation = From(Num.Quaternion.CreateFromRotationMatrix(Num.Matrix4x4.CreateWorld(Num.Vector3.Zero, -forward, Num.Vector3.UnitY)));
			}
		}

		internal static float Radians(float degrees)
		{
			return degrees * (float)System.Math.PI / 180f;
		}

		private static Num.Vector3 To(Vector3 v)
		{
			return new Num.Vector3(v.x, v.y, v.z);
		}

		private static Vector3 From(Num.Vector3 v)
		{
			return new Vector3(v.X, v.Y, v.Z);
		}

		internal static Num.Quaternion To(Quaternion q)
		{
			return new Num.Quaternion(q.x, q.y, q.z, q.w);
		}

		internal static Quaternion From(Num.Quaternion q)
		{
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}
	}
}
