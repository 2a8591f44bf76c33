// The host example: it loads scene "Start", reads one command a line from standard input and does
// the player's or the engine's part (the README lists the commands), printing what the game does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandIn;

public static class Program
{
	/// <summary>
	/// Only exactly two arguments with "--seed" first set the random seed, and int.Parse throws on
	/// a non-number there. The loop runs one command per line until input ends or a "quit" command
	/// sets Engine.QuitRequested, and Main always returns 0.
	/// </summary>
	public static int Main(string[] args)
	{
		if (args.Length == 2 && args[0] == "--seed") UnityEngine.Random.seed = int.Parse(args[1]);
		Host.Start();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Host.Command(line);
		return 0;
	}
}

public static class Host
{
	static readonly Vector2 middle = new Vector2(240, 400);

	public static void Start()
	{
		// Both the thread default and the current culture become invariant, so printed positions
		// and numbers use "1.5" rather than a locale form such as "1,5".
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Scenes.Register();
		// Index 0 is the first pair Scenes.Register adds, the Start scene, so registering has to
		// come before this load.
		Engine.LoadScene(0);
		Engine.Flush();
	}

	public static void Command(string line)
	{
		// Empty entries are dropped, so repeated spaces between words are harmless, and blank
		// lines and "#" lines return before any Flush.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		// Only format, index and argument errors become "bad command". For example, "wait" with no
		// number fails on w[1], and "key Foo" fails in Enum.Parse; any other exception leaves
		// Command.
		try { Do(w); }
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			Engine.Print("bad command: " + line.Trim());
		}
		// Flush runs after every nonblank command, including ones that printed "bad command".
		Engine.Flush();
	}

	static void Do(string[] w)
	{
		switch (w[0])
		{
			case "wait": Engine.Run(Number(w[1])); break;
			// Key names ignore case, so "key space" presses KeyCode.Space, and one Step follows
			// the press.
			case "key": Engine.PressKey(Enum.Parse<KeyCode>(w[1], true)); Engine.Step(); break;
			case "swipe": Swipe(w[1], w.Length > 2 ? Number(w[2]) : 100); break;
			case "tap":
				// A tap is two frames at one point, Began then Ended, and Gesture adds a third
				// with no touch.
				var at = new Vector2(Number(w[1]), Number(w[2]));
				Gesture(Finger(at, TouchPhase.Began), Finger(at, TouchPhase.Ended));
				break;
			// Tilt sets only x and y of the acceleration, with z at 0, and runs no step.
			case "tilt": Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), 0); break;
			case "axis": Engine.SetAxis(w[1], Number(w[2])); break;
			case "gyro": Engine.SetGyro(new Vector3(Number(w[1]), Number(w[2]), Number(w[3]))); break;
			case "send":
				GameObject target = Object(w[1]);
				if (target == null) break;
				// Words after the method name are joined with single spaces and typed by Value, so
				// "send Menu SetScore 12" passes int 12 and "send Menu Say hi there" passes the
				// string "hi there".
				if (w.Length > 3) target.SendMessage(w[2], Value(string.Join(" ", w.Skip(3))));
				else target.SendMessage(w[2]);
				break;
			case "post": NotificationCenter.DefaultCenter().PostNotification(null, w[1], w.Length > 2 ? Value(string.Join(" ", w.Skip(2))) : null); break;
			case "load":
				// A number loads by index and anything else loads by name, and one Step runs after
				// either.
				if (int.TryParse(w[1], out int index)) Application.LoadLevel(index);
				else Application.LoadLevel(w[1]);
				Engine.Step();
				break;
			case "add":
				// Every loaded assembly is searched for a type with this full name that derives
				// from Component, and the first match is used.
				Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(w[2])).FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t));
				GameObject holder = Object(w[1]);
				if (type == null) Engine.Print("no component " + w[2]);
				else if (holder != null)
				{
					// Each "name=value" word becomes a field and its converted value before
					// anything is added, so a bad value adds nothing. A word with no "=" fails on
					// a[1], an unknown field throws ArgumentException, and the split keeps any
					// later "=" inside the value.
					var fields = w.Skip(3).Select(a => a.Split('=', 2)).Select(a => Inspector(type.GetField(a[0], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) ?? throw new ArgumentException(a[0]), a[1])).ToList();
					Engine.Add(holder, type, c => fields.ForEach(f => f.Key.SetValue(c, f.Value)));
				}
				break;
			// Only the exact word "on" pauses; any other word unpauses.
			case "pause": Engine.ApplicationPause(w[1] == "on"); break;
			case "show": GameObject shown = Object(w[1]); if (shown != null) Show(shown.transform, ""); break;
			case "quit": Engine.QuitRequested = true; break;
			default: Engine.Print("unknown command: " + w[0]); break;
		}
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static object Value(string s)
	{
		// The order decides the type: "3" gives int 3, "3.5" or "1e3" gives a float, "true" or
		// "False" gives a bool, and anything else stays a string.
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		if (bool.TryParse(s, out bool b)) return b;
		return s;
	}

	/// <summary>A field's value as a scene's inspector gives it: an object path for a GameObject or component, else a number, word or true/false.</summary>
	static KeyValuePair<FieldInfo, object> Inspector(FieldInfo field, string value)
	{
		Type t = field.FieldType;
		// GameObject fields take an object path, Component fields take that component on the found
		// object (null if the object is missing), and other fields convert the typed Value, so "2"
		// for a float field gives 2f.
		object v = t == typeof(GameObject) ? Object(value) : typeof(Component).IsAssignableFrom(t) ? Object(value)?.GetComponent(t) : Convert.ChangeType(Value(value), t, CultureInfo.InvariantCulture);
		return new KeyValuePair<FieldInfo, object>(field, v);
	}

	static GameObject Object(string path)
	{
		GameObject go = GameObject.Find(path);
		// Callers check for null, and this message is the only report when the path is not found.
		if (go == null) Engine.Print("no active object " + path);
		return go;
	}

	/// <summary>
	/// Every touch uses finger 0, so each gesture is single-finger.
	/// </summary>
	static Touch Finger(Vector2 at, TouchPhase phase) => new Touch { fingerId = 0, position = at, phase = phase };

	/// <summary>One frame for each touch given, then one with the finger lifted.</summary>
	static void Gesture(params Touch[] frames)
	{
		foreach (Touch t in frames) { Engine.SetTouches(t); Engine.Step(); }
		// Touches are cleared for one last step, so a tap takes three steps and a swipe takes
		// four.
		Engine.SetTouches();
		Engine.Step();
	}

	static void Swipe(string direction, float pixels)
	{
		// Up is +y. From the middle (240, 400), "swipe left 50" ends at (190, 400), and any other
		// word throws and prints "bad command".
		Vector2 d = direction == "up" ? new Vector2(0, pixels) : direction == "down" ? new Vector2(0, -pixels)
			: direction == "left" ? new Vector2(-pixels, 0) : direction == "right" ? new Vector2(pixels, 0)
			: throw new ArgumentException(direction);
		// Moved and Ended are both at the end point, so the whole distance is covered in one
		// frame.
		Gesture(Finger(middle, TouchPhase.Began), Finger(middle + d, TouchPhase.Moved), Finger(middle + d, TouchPhase.Ended));
	}

	static void Show(Transform t, string indent)
	{
		// Transform is left out. A disabled Behaviour is marked, and a playing Animation lists the
		// names of its states that are playing.
		string parts = string.Join(", ", t.GetComponents<Component>().Where(c => !(c is Transform))
			.Select(c => c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : "")
				+ (c is Animation a && a.isPlaying ? " playing " + string.Join(" ", a.Cast<AnimationState>().Where(s => a.IsPlaying(s.name)).Select(s => s.name)) : "")));
		// The first non-null text among UILabel, TextMesh and GUIText is shown.
		string text = t.GetComponent<UILabel>()?.text ?? t.GetComponent<TextMesh>()?.text ?? t.GetComponent<GUIText>()?.text;
		// Newlines are escaped so each object stays on one printed line, and each depth of
		// recursion indents by two spaces.
		Engine.Print(indent + t.name + (t.gameObject.active ? "" : " (inactive)") + " at " + t.position + (parts.Length > 0 ? " [" + parts + "]" : "")
			+ (string.IsNullOrEmpty(text) ? "" : " text \"" + text.Replace("\n", "\\n") + "\""));
		foreach (Transform child in t) Show(child, indent + "  ");
	}
}
