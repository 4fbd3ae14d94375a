// Stand-in for the Unity engine (UnityEngine): value types, physics and media components. Nothing
// is simulated or drawn: velocities are what the code or Host sets, art is a named blank.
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

		public static Vector3 zero { get { return new Vector3 (); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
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

	public enum KeyCode
	{
		None,
		Escape
	}

	public class HideInInspector : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Nothing moves a body by its velocity here, whereas Unity's physics would integrate it
		/// every step.
		/// </summary>
		public Vector3 velocity;
		public float drag;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
	}

	public class Texture : Object
	{
		public Texture (string name)
		{
			this.name = name;
		}
	}

	public class Sprite : Object
	{
		public Sprite (string name)
		{
			this.name = name;
		}
	}
}
