// Stand-in for the Unity engine: math types and the components the game's scripts use.
// The components keep the values they are given; Rigidbody adds up its forces and torques.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude { get { return Mathf.Sqrt(x * x + y * y); } }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return Mathf.Sqrt(sqrMagnitude); } }
		/// <summary>
		/// A zero vector becomes NaN here, unlike Unity, which sets a vector below a tiny length to
		/// zero.
		/// </summary>
		public void Normalize() { this = this / magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Math.Clamp(t, 0, 1); return a + (b - a) * t; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>Carries Euler angles only: nothing here composes rotations.</summary>
	public struct Quaternion
	{
		internal Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Round(float f) { return MathF.Round(f, MidpointRounding.ToEven); }
		public static int RoundToInt(float f) { return (int)Round(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Sqrt(float f) { return MathF.Sqrt(f); }
		public static float Sin(float f) { return MathF.Sin(f); }
		public static float Cos(float f) { return MathF.Cos(f); }
		public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }
		/// <summary>
		/// A negative t keeps a negative remainder and comes back negative, whereas Unity first
		/// wraps t into 0 to 2 × length.
		/// </summary>
		public static float PingPong(float t, float length) { t %= 2 * length; return t <= length ? t : 2 * length - t; }
	}

	public static class Random
	{
		static System.Random source;
		public static int Range(int min, int max) { return source.Next(min, max); }
		// each run draws the same numbers
		internal static void Reset() { source = new System.Random(1); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public class Collider : Component { }
	public class Camera : Component { }
	public class GUISkin : Object { }
	public class GUIStyle { }
	public class AudioClip : Object { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public Vector3 centerOfMass;
		public Vector3 force;
		public Vector3 relativeTorque;
		/// <summary>
		/// Unity applies an added force to the body in its physics step, but here it is only added
		/// into force.
		/// </summary>
		public void AddForce(Vector3 f) { force = force + f; }
		public void AddRelativeTorque(Vector3 torque) { relativeTorque = relativeTorque + torque; }
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public struct JointSpring
	{
		public float spring, damper;
	}

	public struct WheelHit { }

	public class WheelCollider : Collider
	{
		public float steerAngle;
		public float suspensionDistance;
		public WheelFrictionCurve forwardFriction;
		public WheelFrictionCurve sidewaysFriction;
		public JointSpring suspensionSpring;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public float minEmission, maxEmission;
	}

	public class Material
	{
		public Color color;
		public override string ToString() { return color.ToString(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIElement : Component { }

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		/// <summary>
		/// Prints the clip's name instead of playing it, as Unity would.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
	}

	/// <summary>Plays a named clip for its length; the scene gives the lengths.</summary>
	public class Animation : Component
	{
		public Dictionary<string, float> clips = new Dictionary<string, float>();
		public string clip;
		float until;

		public void Play(string animation)
		{
			clip = animation;
			// A name missing from clips throws KeyNotFoundException here, while Unity's Play
			// returns false.
			until = Time.time + clips[animation];
		}

		public bool IsPlaying(string animation) { return clip == animation && Time.time < until; }
	}

	public class Terrain : Component
	{
		public TerrainData terrainData;
	}

	/// <summary>A grid of heights in world units, [z, x], spread over size.x by size.z.</summary>
	public class TerrainData
	{
		public float[,] heights;
		public Vector3 size;

		/// <summary>The slope in degrees of the grid cell that holds the normalised point.</summary>
		public float GetSteepness(float x, float y)
		{
			int cols = heights.GetLength(1) - 1, rows = heights.GetLength(0) - 1;
			int i = Math.Clamp((int)(x * cols), 0, cols - 1), j = Math.Clamp((int)(y * rows), 0, rows - 1);
			float dx = (heights[j, i + 1] - heights[j, i] + heights[j + 1, i + 1] - heights[j + 1, i]) / 2 / (size.x / cols);
			float dz = (heights[j + 1, i] - heights[j, i] + heights[j + 1, i + 1] - heights[j, i + 1]) / 2 / (size.z / rows);
			return MathF.Atan(Mathf.Sqrt(dx * dx + dz * dz)) * Mathf.Rad2Deg;
		}
	}

	/// <summary>There is no Android here: a static is an object of that name, and Call prints the call.</summary>
	public class AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }
		public void Call(string methodName, params object[] args) { Console.WriteLine("android " + className + "." + methodName + "()"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityScript.Lang
{
	/// <summary>Stand-in for the UnityScript runtime's built-in functions.</summary>
	public static class UnityBuiltins
	{
		public static float parseFloat(float value) { return value; }
	}
}
