using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It registers the scenes, reads the saved PlayerPrefs, loads
/// the main menu and plays it from typed commands, one a line, until the end of input, "quit" or
/// Application.Quit; then it writes the PlayerPrefs back, as the device keeps them.
/// </summary>
public static class Program
{
	static readonly Dictionary<int, Touch> touches = new Dictionary<int, Touch>();

	public static void Main(string[] args)
	{
		Begin();
		RuntimePlatform platform;
		if (args.Length > 0 && Enum.TryParse(args[0], true, out platform))
			Application.platform = platform;
		else if (args.Length > 0)
			Console.WriteLine("Unknown platform " + args[0] + "; playing on Android");
		if (args.Length > 1) {
			string[] size = args[1].Split('x');
			Screen.width = int.Parse(size[0]);
			Screen.height = int.Parse(size[1]);
		}
		string prefs = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		Host.LoadPrefs(prefs);
		Application.LoadLevel("main");
		Host.Run(0.1f);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			try {
				string answer = Run(line);
				if (answer != null)
					Console.WriteLine(answer);
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine("Cannot read '" + line.Trim() + "': " + e.Message);
			}
		}
		Host.SavePrefs(prefs);
	}

	/// <summary>A new start: the engine's statics back to their start, no touches held, the scenes registered.</summary>
	public static void Begin()
	{
		Host.Reset();
		touches.Clear();
		Scenes.Register();
	}

	/// <summary>Runs one command line, then a frame unless it was show or wait; returns what to print, or null.</summary>
	public static string Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return null;
		string answer = Command(words, line);
		if (words[0] != "show" && words[0] != "wait")
			Host.Frame();
		return answer;
	}

	static string Command(string[] w, string line)
	{
		switch (w[0]) {
		case "click":
			Host.Click(Active(w[1]));
			return null;
		case "select":
			UIPopupList popup = Active(w[1]).GetComponent<UIPopupList>();
			string item = string.Join(" ", w, 2, w.Length - 2);
			if (popup == null || !popup.items.Contains(item))
				throw new ArgumentException("no popup item '" + item + "' on " + w[1]);
			popup.value = item;
			return null;
		case "touch":
			int finger = w.Length > 4 ? int.Parse(w[4]) : 0;
			touches[finger] = new Touch((TouchPhase)Enum.Parse(typeof(TouchPhase), w[1], true), new Vector2(Number(w[2]), Number(w[3])), finger);
			Host.SetTouches(new List<Touch>(touches.Values).ToArray());
			return null;
		case "release":
			List<Touch> lifted = new List<Touch>();
			foreach (Touch t in touches.Values)
				lifted.Add(new Touch(TouchPhase.Ended, t.position, t.fingerId));
			touches.Clear();
			Host.SetTouches(lifted.ToArray());
			return null;
		case "key":
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
			if (w.Length > 2)
				Host.HoldKey(key, w[2] == "down");
			else
				Host.PressKey(key);
			return null;
		case "axis":
			Host.SetAxis(w[1], Number(w[2]));
			return null;
		case "tilt":
			Host.Tilt(new Vector3(Number(w[1]), 0, -1));
			return null;
		case "hit":
			Host.Collide(Active(w[1]), Active(w[2]));
			return null;
		case "enter":
			Host.Trigger(Active(w[1]), Active(w[2]));
			return null;
		case "gui":
			Host.PressGuiButton(line.Trim().Substring(3).Trim());
			return null;
		case "spin":
			Transform car = Active("car", true).transform;
			for (int i = 0; i < car.childCount; i++) {
				WheelCollider wheel = car.GetChild(i).GetComponent<WheelCollider>();
				if (wheel != null)
					wheel.rpm = Number(w[1]);
			}
			return null;
		case "move":
			// Four numbers after the name (X Y Z ANGLE) when the fourth word from the end is one too.
			float x;
			bool turned = w.Length > 5 && float.TryParse(w[w.Length - 4], NumberStyles.Float, CultureInfo.InvariantCulture, out x);
			int at = w.Length - (turned ? 4 : 3);
			Transform moved = Active(string.Join(" ", w, 1, at - 1)).transform;
			moved.position = new Vector3(Number(w[at]), Number(w[at + 1]), Number(w[at + 2]));
			if (turned)
				moved.rotation = Quaternion.Euler(0, Number(w[at + 3]), 0);
			return null;
		case "wait":
			Host.Run(Number(w[1]));
			return null;
		case "show":
			string name = line.Trim().Substring(4).Trim();
			GameObject go = Host.Find(name);
			if (go == null)
				throw new ArgumentException("no object named " + name);
			return Show(go);
		}
		throw new ArgumentException("unknown command " + w[0]);
	}

	// Commands take numbers as typed, with a decimal point, whatever the machine's language.
	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static GameObject Active(string name, bool tag = false)
	{
		GameObject go = tag ? GameObject.FindWithTag(name) : GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object named " + name);
		return go;
	}

	/// <summary>The object as the screen would show it: state, place, parent, the components' public fields, child labels and sprites.</summary>
	public static string Show(GameObject go)
	{
		string s = go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position + " rotation " + go.transform.eulerAngles;
		if (go.transform.parent != null)
			s += " under " + go.transform.parent.name;
		foreach (Component c in go.GetComponents(typeof(Component))) {
			if (c is Transform)
				continue;
			s += "\n  " + c.GetType().Name + ":";
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					s += " " + f.Name + "=" + Value(f.GetValue(c));
				// A renderer's material and materials are left out: reading them makes its own copies (sharedMaterials shows them).
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (p.GetIndexParameters().Length == 0 && p.PropertyType != typeof(Material) && p.PropertyType != typeof(Material[]))
						s += " " + p.Name + "=" + Value(p.GetValue(c));
			}
		}
		for (int i = 0; i < go.transform.childCount; i++) {
			UILabel label = go.transform.GetChild(i).GetComponent<UILabel>();
			if (label != null)
				s += "\n  label " + label.name + ": " + label.text;
			UISprite sprite = go.transform.GetChild(i).GetComponent<UISprite>();
			if (sprite != null)
				s += "\n  sprite " + sprite.name + ": " + sprite.spriteName;
		}
		return s;
	}

	static string Value(object v)
	{
		if (v == null || (v is UnityEngine.Object && (UnityEngine.Object)v == null))
			return "null";
		if (v is Material)
			return ((Material)v).name + " " + ((Material)v).color;
		if (v is string || !(v is IEnumerable))
			return v.ToString();
		List<string> items = new List<string>();
		foreach (object o in (IEnumerable)v)
			items.Add(Value(o));
		return "[" + string.Join(", ", items) + "]";
	}
}
