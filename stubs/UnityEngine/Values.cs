// A stand-in for the Unity engine (not the real one): the value types and maths the scripts use.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3 ();
	}

	// Plain euler angles in degrees, no real quaternion.
	public struct Quaternion
	{
		public float x, y, z;

		public static Quaternion Euler (float x, float y, float z) => new Quaternion { x = x, y = y, z = z };
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Mathf
	{
		public static float Sin (float f) => (float)System.Math.Sin (f);
		public static float Cos (float f) => (float)System.Math.Cos (f);
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static float value => (float)random.NextDouble ();
	}

	public class WaitForSeconds
	{
		public WaitForSeconds (float seconds) { }
	}
}
