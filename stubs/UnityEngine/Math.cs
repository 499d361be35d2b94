// Stand-in for the Unity engine, written for this project: vectors, math and random numbers.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);

		public static Vector3 down => new Vector3(0, -1, 0);

		public float sqrMagnitude => x * x + y * y + z * z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		/// <summary>
		/// Unlike Unity's Quaternion, whose identity has w 1 among four components, this one holds
		/// no fields, so identity is just a default value and carries no rotation.
		/// </summary>
		public static Quaternion identity => new Quaternion();
	}

	public static class Mathf
	{
		public const float PI = (float)System.Math.PI;

		public static float Sin(float f) => (float)System.Math.Sin(f);

		public static float Cos(float f) => (float)System.Math.Cos(f);

		// Halves go to the even number, as in Unity.
		public static int RoundToInt(float f) => (int)System.Math.Round(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// max is excluded.
		public static int Range(int min, int max) => random.Next(min, max);

		// max is included.
		public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / 0x1000000;
	}
}
