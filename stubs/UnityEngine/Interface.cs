// Stand-in for the Unity engine: input as the host sets it, the immediate GUI, and WWW over HttpClient.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode { H, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Vector3 acceleration;
		static HashSet<string> held = new HashSet<string>(), taps = new HashSet<string>();
		static HashSet<string> now = new HashSet<string>(), down = new HashSet<string>();
		static Touch? nextTouch;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(string name) { return now.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLower()); }

		/// <summary>The key goes down on the next frame and up after it.</summary>
		public static void Tap(string name) { taps.Add(name); }
		public static void Hold(string name) { held.Add(name); }
		public static void Release(string name) { held.Remove(name); }
		/// <summary>One touch on the next frame.</summary>
		public static void SetTouch(TouchPhase phase, float x, float y) { nextTouch = new Touch { phase = phase, position = new Vector2(x, y) }; }

		internal static void BeginFrame()
		{
			down = new HashSet<string>(taps.Concat(held.Except(now)));
			now = new HashSet<string>(held.Concat(taps));
			taps.Clear();
			// There is at most one touch, and it lasts a single frame whatever its phase; in Unity
			// a touch remains through Moved and Stationary until it ends.
			touches = nextTouch.HasValue ? new[] { nextTouch.Value } : new Touch[0];
			nextTouch = null;
		}

		internal static void Clear()
		{
			held.Clear(); taps.Clear(); now.Clear(); down.Clear();
			nextTouch = null;
			touches = new Touch[0];
			acceleration = Vector3.zero;
		}
	}

	/// <summary>Immediate GUI: each call is recorded for the frame; a click given by the host falls on
	/// the first control whose rect holds it.</summary>
	public static class GUI
	{
		public class Record
		{
			public string kind, text;
			public Rect rect;
			public override string ToString() { return kind + " " + rect + " " + text; }
		}

		public static GUISkin skin;
		public static List<Record> lastFrame = new List<Record>();
		static List<Record> frame = new List<Record>();
		static Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2? click, nextClick;
		static Rect? focus;
		static string typed;

		public static void Click(float x, float y) { nextClick = new Vector2(x, y); }
		/// <summary>The focused text field's text becomes this.</summary>
		public static void Type(string text) { typed = text; }

		internal static void BeginFrame()
		{
			frame = new List<Record>();
			groups.Clear();
			click = nextClick;
			nextClick = null;
		}

		internal static void EndFrame() { lastFrame = frame; click = null; }
		internal static void Clear() { lastFrame = new List<Record>(); nextClick = click = null; focus = null; typed = null; }

		static Rect Place(string kind, Rect r, string text)
		{
			Vector2 o = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			r = new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
			frame.Add(new Record { kind = kind, rect = r, text = text });
			return r;
		}

		static bool Hit(Rect r)
		{
			if (click == null || !r.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static void BeginGroup(Rect position)
		{
			Vector2 o = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			groups.Push(new Vector2(o.x + position.x, o.y + position.y));
		}

		public static void EndGroup() { groups.Pop(); }
		public static void Label(Rect position, string text) { Place("Label", position, text); }
		public static void Box(Rect position, string text) { Place("Box", position, text); }
		/// <summary>
		/// The result is true in the frame a host click lands in the rect, and only the first
		/// control holding that click takes it; Unity's Button reacts when the mouse is released.
		/// </summary>
		public static bool Button(Rect position, string text) { return Hit(Place("Button", position, text)); }
		/// <summary>
		/// The style is ignored here.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }

		public static string TextField(Rect position, string text, int maxLength)
		{
			Rect r = Place("TextField", position, text);
			if (Hit(r)) focus = r;
			if (typed != null && focus.Equals(r))
			{
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
				typed = null;
				frame[frame.Count - 1].text = text;
			}
			return text;
		}

		public static int Toolbar(Rect position, int selected, string[] texts)
		{
			Rect r = Place("Toolbar", position, selected + " " + string.Join("|", texts));
			Vector2? at = click;
			return Hit(r) ? (int)((at.Value.x - r.x) / (r.width / texts.Length)) : selected;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Rect r = Place("HorizontalSlider", position, value.ToString());
			Vector2? at = click;
			return Hit(r) ? leftValue + (rightValue - leftValue) * (at.Value.x - r.x) / r.width : value;
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	/// <summary>A real HTTP request: GET, or POST of a form.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> request;
		public string text = "";
		public string error;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			request = Fetch(url, form);
		}

		static async Task<string> Fetch(string url, WWWForm form)
		{
			HttpResponseMessage reply = form == null ? await client.GetAsync(url)
				: await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
			reply.EnsureSuccessStatusCode();
			return await reply.Content.ReadAsStringAsync();
		}

		internal void Wait()
		{
			try
			{
				text = request.GetAwaiter().GetResult();
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}
