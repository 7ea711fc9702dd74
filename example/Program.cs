using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It registers the scenes, loads the main menu and plays it
/// from typed commands, one a line, until the end of input or "quit".
/// </summary>
public static class Program
{
	static readonly Dictionary<int, Touch> touches = new Dictionary<int, Touch>();

	public static void Main(string[] args)
	{
		Host.Reset();
		RuntimePlatform platform;
		if (args.Length > 0 && Enum.TryParse(args[0], true, out platform))
			Application.platform = platform;
		else if (args.Length > 0)
			Console.WriteLine("Unknown platform " + args[0] + "; playing on Android");
		Scenes.Register();
		Application.LoadLevel("main");
		Host.Run(0.1f);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			try {
				string answer = Run(line);
				if (answer != null)
					Console.WriteLine(answer);
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine("Cannot read '" + line.Trim() + "': " + e.Message);
			}
		}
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
			touches[finger] = new Touch((TouchPhase)Enum.Parse(typeof(TouchPhase), w[1], true), new Vector2(float.Parse(w[2]), float.Parse(w[3])), finger);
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
			Host.SetAxis(w[1], float.Parse(w[2]));
			return null;
		case "tilt":
			Host.Tilt(new Vector3(float.Parse(w[1]), 0, -1));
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
		case "load":
			Application.LoadLevel(w[1]);
			return null;
		case "wait":
			Host.Run(float.Parse(w[1]));
			return null;
		case "show":
			GameObject go = Host.Find(w[1]);
			if (go == null)
				throw new ArgumentException("no object named " + w[1]);
			return Show(go);
		}
		throw new ArgumentException("unknown command " + w[0]);
	}

	static GameObject Active(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object named " + name);
		return go;
	}

	/// <summary>The object as the screen would show it: state, position, the scripts' public fields, child labels.</summary>
	public static string Show(GameObject go)
	{
		string s = go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position;
		foreach (Component c in go.GetComponents(typeof(Component))) {
			if (c is Transform)
				continue;
			s += "\n  " + c.GetType().Name + ":";
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					s += " " + f.Name + "=" + Value(f.GetValue(c));
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (p.GetIndexParameters().Length == 0)
						s += " " + p.Name + "=" + Value(p.GetValue(c));
			}
		}
		for (int i = 0; i < go.transform.childCount; i++) {
			UILabel label = go.transform.GetChild(i).GetComponent<UILabel>();
			if (label != null)
				s += "\n  label " + label.name + ": " + label.text;
		}
		return s;
	}

	static string Value(object v)
	{
		if (v == null || (v is UnityEngine.Object && (UnityEngine.Object)v == null))
			return "null";
		if (v is string || !(v is IEnumerable))
			return v.ToString();
		List<string> items = new List<string>();
		foreach (object o in (IEnumerable)v)
			items.Add(Value(o));
		return "[" + string.Join(", ", items) + "]";
	}
}
