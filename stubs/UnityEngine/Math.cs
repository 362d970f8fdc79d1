// Stand-in for the 3D engine's maths and physics types (UnityEngine), written from the scripts'
// calls. Physics.Raycast tests the ray against each enabled collider's box, taken level.
using System;

namespace UnityEngine
{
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

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		/// <summary>Turns the direction and moves the length from a to b together; t is clamped to 0..1.</summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			float lengthA = a.magnitude, lengthB = b.magnitude;
			if (lengthA < 1e-6f || lengthB < 1e-6f)
				return a + (b - a) * t;
			Vector3 from = a * (1f / lengthA), to = b * (1f / lengthB);
			float cos = Mathf.Clamp(from.x * to.x + from.y * to.y + from.z * to.z, -1f, 1f);
			Vector3 across = to - from * cos;
			Vector3 direction = across.magnitude < 1e-6f ? from : from * (float)Math.Cos(Math.Acos(cos) * t) + across * (float)(Math.Sin(Math.Acos(cos) * t) / across.magnitude);
			return direction * (lengthA + (lengthB - lengthA) * t);
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity => new Quaternion { w = 1f };

		/// <summary>Degrees about z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			double hx = x * Math.PI / 360, hy = y * Math.PI / 360, hz = z * Math.PI / 360;
			double cx = Math.Cos(hx), sx = Math.Sin(hx), cy = Math.Cos(hy), sy = Math.Sin(hy), cz = Math.Cos(hz), sz = Math.Sin(hz);
			return new Quaternion
			{
				x = (float)(sx * cy * cz + cx * sy * sz),
				y = (float)(cx * sy * cz - sx * cy * sz),
				z = (float)(cx * cy * sz - sx * sy * cz),
				w = (float)(cx * cy * cz + sx * sy * sz)
			};
		}
	}

	/// <summary>
	/// This stub keeps the position, rotation and scale as given, whereas Unity's Matrix4x4 holds
	/// sixteen float entries; nothing here multiplies or applies it.
	/// </summary>
	public struct Matrix4x4
	{
		public Vector3 translation;
		public Quaternion rotation;
		public Vector3 scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { translation = pos, rotation = q, scale = s };
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));

		public static float Clamp01(float value) => Clamp(value, 0f, 1f);

		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider whose box the ray crosses at the box's height.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			foreach (GameObject go in Engine.Live())
			{
				Collider box = go.collider;
				// In this stub a ray with no vertical part hits nothing, while Unity's
				// Physics.Raycast casts in any direction.
				if (box == null || !box.enabled || ray.direction.y == 0f)
					continue;
				Vector3 centre = go.transform.position;
				float distance = (centre.y - ray.origin.y) / ray.direction.y;
				Vector3 point = ray.origin + ray.direction * distance;
				if (distance >= 0f && distance < nearest && Math.Abs(point.x - centre.x) * 2f <= box.size.x && Math.Abs(point.z - centre.z) * 2f <= box.size.z)
				{
					nearest = distance;
					hitInfo.transform = go.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}
}
