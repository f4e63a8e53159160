// The host's part, which Unity does for the game: builds the scene of a level and runs it from
// commands typed one a line (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	public static void Main(string[] args)
	{
		// The level comes from the first argument and defaults to 0 when none is given; commands
		// are then read until the input ends or a script quits the run.
		Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>A new run that starts at the level.</summary>
	public static void Load(int level)
	{
		Engine.Clear();
		// Application.LoadLevel only records a pending level, and Engine.Step then calls this
		// loader at the end of that frame, so a level loaded by a script is built here too.
		Engine.loader = Scenes.Build;
		Scenes.Build(level);
	}

	public static void Do(string line)
	{
		// a name with spaces is written in double quotes
		string[] w = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		// The pattern keeps a quoted run as one word without its quotes, so `set "Ski Lift"
		// Transform.position 1,2,3` gives set, Ski Lift, Transform.position and 1,2,3; a missing
		// word or a bad number throws, and the catch below prints it so the loop goes on.
		try
		{
			switch (w.FirstOrDefault())
			{
				case null: break;
				case "frames":
					// Each pass runs one frame of Engine.step seconds times Time.timeScale; a quit
					// during the count stops it early and prints quit once.
					for (int i = int.Parse(w[1]); i > 0 && !Engine.quit; i--)
					{
						Engine.Step();
						if (Engine.quit) Console.WriteLine("quit");
					}
					break;
				case "click": GUI.Click(F(w[1]), F(w[2])); break;
				// The text is everything after "type " as written, so spaces and quotes survive,
				// unlike the split words.
				case "type": GUI.Type(line.Trim().Substring(5)); break;
				case "key": Input.Tap(w[1]); break;
				case "hold": Input.Hold(w[1]); break;
				case "release": Input.Release(w[1]); break;
				case "touch": Input.SetTouch(Enum.Parse<TouchPhase>(w[1], true), F(w[2]), F(w[3])); break;
				case "tilt": Input.acceleration = new Vector3(F(w[1]), F(w[2]), F(w[3])); break;
				// Meet sends the message to both objects, each with the other's Collider, as a
				// contact between two colliders would.
				case "trigger": Meet(w[1], w[2], "OnTriggerEnter"); break;
				case "collide": Meet(w[1], w[2], "OnCollisionEnter"); break;
				case "part": Meet(w[1], w[2], "OnCollisionExit"); break;
				// Words from the fourth on are joined again with single spaces, so a text value
				// may hold spaces.
				case "set": Set(Find(w[1]), w[2], string.Join(" ", w.Skip(3))); break;
				case "show": Show(); break;
				case "dump": Dump(Find(w[1])); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("cannot do '" + line + "': " + e.Message);
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Find(string name)
	{
		return Engine.Find(name) ?? throw new ArgumentException("no object " + name + " in the scene");
	}

	static void Meet(string a, string b, string message)
	{
		GameObject first = Find(a), second = Find(b);
		Engine.Send(first, message, second.GetComponent<Collider>());
		Engine.Send(second, message, first.GetComponent<Collider>());
	}

	/// <summary>Sets Component.member as the inspector would: number, true/false, text, or x,y,z.</summary>
	static void Set(GameObject target, string path, string text)
	{
		string[] p = path.Split('.');
		// The component is matched by its exact class name, and the member is the first public one
		// of that name; a path without a dot or a member that does not exist throws.
		Component c = target.GetComponent(p[0]) ?? throw new ArgumentException("no " + p[0] + " on " + target.name);
		MemberInfo m = c.GetType().GetMember(p[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)[0];
		Type type = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
		object value;
		if (type == typeof(Vector3))
		{
			// A Vector3 is written as x,y,z, for example 0,1.5,-2; any other type goes through
			// Convert.ChangeType with invariant culture, so "0.5" sets a float and "true" sets a
			// bool.
			float[] v = text.Split(',').Select(F).ToArray();
			value = new Vector3(v[0], v[1], v[2]);
		}
		else value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		if (m is FieldInfo field) field.SetValue(c, value);
		else ((PropertyInfo)m).SetValue(c, value);
	}

	static void Show()
	{
		foreach (GUI.Record r in GUI.lastFrame) Console.WriteLine(r);
		foreach (GameObject o in Engine.scene)
		{
			if (o.guiText != null) Console.WriteLine("GUIText " + o.name + ": " + o.guiText.text);
			if (o.GetComponent<TextMesh>() != null) Console.WriteLine("TextMesh " + o.name + ": " + o.GetComponent<TextMesh>().text);
		}
	}

	static void Dump(GameObject target)
	{
		Console.WriteLine(target.name + " position " + target.transform.position + " angles " + target.transform.eulerAngles);
		foreach (Component c in target.GetComponents(typeof(Component)))
		{
			Console.WriteLine("  " + c.GetType().Name);
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				Console.WriteLine("    " + f.Name + " = " + Format(f.GetValue(c)));
		}
	}

	static string Format(object v)
	{
		if (v == null) return "null";
		// Strings are tested before IEnumerable so they do not print as lists of characters, and
		// engine objects print their names instead of being walked field by field.
		if (v is string || v is Object || v.GetType().IsPrimitive || v.GetType().IsEnum) return v.ToString();
		if (v is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		// A type that declares its own ToString, such as Vector3, prints through it; any other
		// value lists its public fields, each formatted again by this method.
		if (v.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType == v.GetType()) return v.ToString();
		return "{" + string.Join(", ", v.GetType().GetFields().Select(f => f.Name + "=" + Format(f.GetValue(v)))) + "}";
	}
}
