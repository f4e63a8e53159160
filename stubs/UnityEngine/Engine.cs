// Stand-in for the Unity engine: objects, components, the frame loop and coroutines.
// Plain: no physics, no rendering, no sound. Engine is the host's side of it (not Unity API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Each component is copied with a shallow MemberwiseClone, so arrays and other references
		/// in its fields stay shared with the original, and child objects are not copied; Unity
		/// deep-copies serialized fields and clones the whole hierarchy. The copy's scripts get
		/// Awake only on the next Step, while Unity calls Awake during Instantiate.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy.components.Clear();
			foreach (Component c in from.components)
			{
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour m) m.started = false;
				copy.components.Add(k);
			}
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		/// <summary>
		/// Destroying a component here removes its whole GameObject at the end of the frame; Unity
		/// removes only that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			Engine.destroyed.Add(go);
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			AddComponent<Transform>();
			if (inScene) Engine.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUIElement guiElement { get { return GetComponent<GUIElement>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public GameObject gameObject { get { return this; } }

		public static GameObject FindWithTag(string tag) { return Engine.scene.FirstOrDefault(o => o.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, body = routine }); }
		public void StartCoroutine_Auto(IEnumerator routine) { StartCoroutine(routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 angles;

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Quaternion rotation { get { return Quaternion.Euler(angles.x, angles.y, angles.z); } }

		static float Wrap(float a) { return ((a % 360) + 360) % 360; }

		public void Translate(Vector3 step) { position = position + Turn(step, angles); }
		public void Translate(float x, float y, float z, Space space)
		{
			Vector3 step = new Vector3(x, y, z);
			position = position + (space == Space.Self ? Turn(step, angles) : step);
		}

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			float flat = Mathf.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3(-Mathf.Atan2(d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		// Unity's order: z, then x, then y.
		static Vector3 Turn(Vector3 v, Vector3 e)
		{
			float r = Mathf.Deg2Rad;
			float cz = Mathf.Cos(e.z * r), sz = Mathf.Sin(e.z * r);
			v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
			float cx = Mathf.Cos(e.x * r), sx = Mathf.Sin(e.x * r);
			v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
			float cy = Mathf.Cos(e.y * r), sy = Mathf.Sin(e.y * r);
			return new Vector3(v.x * cy + v.z * sy, v.y, -v.x * sy + v.z * cy);
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host's side of the stand-in: the scene, the frame and the level loads.</summary>
	public static class Engine
	{
		public const float step = 0.02f;
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static Action<int> loader;
		public static bool quit;
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static int pendingLevel = -1;
		static List<Routine> routines = new List<Routine>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public float since;
		}

		public static GameObject Prefab(string name) { return new GameObject(name, false); }
		public static GameObject Find(string name) { return scene.FirstOrDefault(o => o.name == name); }

		/// <summary>A new run: no scene, no coroutines, time from 0 at normal speed, no input.</summary>
		public static void Clear()
		{
			scene.Clear();
			destroyed.Clear();
			routines.Clear();
			pendingLevel = -1;
			quit = false;
			Time.time = 0;
			Time.timeScale = 1;
			Input.Clear();
			GUI.Clear();
			Random.Reset();
		}

		public static void Step()
		{
			List<MonoBehaviour> fresh = Behaviours().Where(b => !b.started).ToList();
			fresh.ForEach(b => b.started = true);
			// Awake runs in the frame after a script is added, just before Start; Unity calls
			// Awake as soon as the object is created.
			fresh.ForEach(b => Send(b, "Awake", null));
			fresh.ForEach(b => Send(b, "Start", null));
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			// FixedUpdate runs exactly once per frame here, and not at all when timeScale is 0;
			// Unity runs it as many times as whole fixed steps fit into the time that has passed.
			if (Time.timeScale != 0) Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (Routine r in routines.ToList())
				if (Ready(r)) Resume(r);
			GUI.BeginFrame();
			Broadcast("OnGUI");
			GUI.EndFrame();
			scene.RemoveAll(destroyed.Contains);
			routines.RemoveAll(r => destroyed.Contains(r.owner.gameObject));
			destroyed.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				scene.Clear();
				routines.Clear();
				loader(level);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return scene.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Send(b, message, null);
		}

		/// <summary>Calls the message on every script of the object, with the argument where it takes one.</summary>
		public static void Send(GameObject target, string message, object argument)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) Send(b, message, argument);
		}

		static void Send(MonoBehaviour b, string message, object argument)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 1 ? new[] { argument } : null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, b.GetType().Name + "." + message);
			}
		}

		static void Report(Exception e, string where)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + where + ")");
		}

		static bool Ready(Routine r)
		{
			if (r.wait is WaitForSeconds w) return Time.time >= r.since + w.seconds;
			// Waiting on a WWW blocks the whole frame until the request ends; in Unity the game
			// keeps running and the coroutine resumes later.
			if (r.wait is WWW www) www.Wait();
			return true;
		}

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			try
			{
				if (!r.body.MoveNext()) return;
			}
			catch (Exception e)
			{
				Report(e, r.owner.GetType().Name + " coroutine");
				return;
			}
			r.wait = r.body.Current;
			r.since = Time.time;
			routines.Add(r);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float fixedDeltaTime = Engine.step;
		public static float time;
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void Quit() { Engine.quit = true; }
		/// <summary>
		/// Every level counts as loadable and fully streamed here, whatever the index.
		/// </summary>
		public static bool CanStreamedLevelBeLoaded(int levelIndex) { return true; }
		public static float GetStreamProgressForLevel(int levelIndex) { return 1; }
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool fullScreen;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Keys are held only in memory for this process, while Unity writes them to disk between
		/// runs.
		/// </summary>
		static readonly Dictionary<string, object> keys = new Dictionary<string, object>();

		public static bool HasKey(string key) { return keys.ContainsKey(key); }
		public static void SetInt(string key, int value) { keys[key] = value; }
		public static void SetFloat(string key, float value) { keys[key] = value; }
		public static void SetString(string key, string value) { keys[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return keys.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return keys.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static string GetString(string key) { return keys.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void DeleteAll() { keys.Clear(); }
	}
}
