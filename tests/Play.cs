using System;
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine stand-in afresh with the example's scenes, and plays through the
/// example's own commands, as a player would.
/// </summary>
public abstract class Play : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Play()
	{
		Console.SetOut(log);
		// Nothing listens on this port: the update check fails unless a test serves it.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
		Program.Begin();
		// The game's own statics, as at a new start of the player, on a device set to English.
		levelButton.theLevel = 0;
		mainmenu.carID = 0;
		CytarenSdk.IsAdInitDone = false;
		Application.systemLanguage = SystemLanguage.English;
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected string Log { get { return log.ToString(); } }

	protected void ClearLog()
	{
		log.GetStringBuilder().Clear();
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	protected static GameObject Obj(string name)
	{
		return Host.Find(name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Host.Find(name).GetComponent<T>();
	}

	protected static bool Active(string name)
	{
		return Host.Find(name).activeInHierarchy;
	}

	protected static string Text(string name)
	{
		return Get<UILabel>(name).text;
	}

	protected static void Menu()
	{
		Application.LoadLevel("main");
		Host.Run(0.1f);
	}

	/// <summary>Saves the level last played (ATM, ALV), starts the menu and enters the level by fast start.</summary>
	protected static void FastStart(int theme, int level, float wait = 0.5f)
	{
		PlayerPrefs.SetInt("ATM", theme);
		PlayerPrefs.SetInt("ALV", level);
		Menu();
		Do("click btn_fast", "wait " + wait);
	}

	/// <summary>Chooses theme 1 and taps the level, then waits until the car has started.</summary>
	protected static void Level(int level = 1, float wait = 2f)
	{
		Menu();
		Do("click theme1", "click " + level, "wait " + wait);
	}
}
