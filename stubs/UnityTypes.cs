// Stand-in for the Unity engine's value types, components and services (UnityEngine) that the
// game's scripts call: maths, colours, sound, animation, logging, time and PlayerPrefs.
using System;
using System.Collections.Generic;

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

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		/// <summary>
		/// The angle in degrees between two directions; 0 when either is zero.
		/// </summary>
		public static float Angle (Vector3 from, Vector3 to)
		{
			double lengths = Math.Sqrt (Dot (from, from) * Dot (to, to));
			if (lengths < 1e-15)
			{
				return 0;
			}
			return (float)(Math.Acos (Math.Clamp (Dot (from, to) / lengths, -1, 1)) * 180 / Math.PI);
		}

		static double Dot (Vector3 a, Vector3 b)
		{
			return (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z;
		}
	}

	// Keeps only the Euler angles that made it.
	public struct Quaternion
	{
		/// <summary>
		/// Euler angles are kept as given, so -90 reads back as -90 and rotations simply add; Unity
		/// normalises eulerAngles to 0 to 360.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion (); } }

		public static Quaternion Euler (Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c)
		{
			return new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f };
		}
	}

	public class Sprite : Object
	{
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		/// <summary>
		/// Any clip name sets isPlaying; Unity plays only a clip the component has.
		/// </summary>
		public void Play (string clip)
		{
			isPlaying = true;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			// The flag never clears here; in Unity isPlaying goes false when playback ends.
			isPlaying = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menu_name)
		{
		}
	}

	// AddComponent adds the required component first when the object lacks it.
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}
}
