// Stand-in for Unity's UnityEngine value types: not Unity. Only the members the game, Futile's
// replacement and the player call, with the plain math behind them.
using System;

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

		public static Vector2 zero => new Vector2(0f, 0f);

		public static Vector2 up => new Vector2(0f, 1f);

		public static Vector2 right => new Vector2(1f, 0f);

		public float magnitude => (float)Math.Sqrt(x * x + y * y);

		/// <summary>
		/// The point t of the way from a to b, with t clamped to 0..1.
		/// </summary>
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f);

		public static Color green => new Color(0f, 1f, 0f);

		public static Color yellow => new Color(1f, 0.92f, 0.016f);

		public static Color cyan => new Color(0f, 1f, 1f);

		public static Color red => new Color(1f, 0f, 0f);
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

		/// <summary>
		/// True when the point lies inside: the left and bottom edges count, the right and top don't.
		/// </summary>
		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);

		public static float Abs(float f) => Math.Abs(f);

		/// <summary>
		/// 1 for zero and above, -1 below.
		/// </summary>
		public static float Sign(float f) => f >= 0f ? 1f : -1f;
	}

	public static class Random
	{
		private static System.Random source = new System.Random();

		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode { Escape, Return, Space, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6 }

	public enum RuntimePlatform { WindowsPlayer, LinuxPlayer, OSXPlayer, WebGLPlayer, Android }

	public enum CameraClearFlags { Depth }

	public sealed class HideInInspector : Attribute
	{
	}
}
