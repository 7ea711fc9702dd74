// Stand-in for UnityEngine's static services (Application, Screen, Time, Input, PlayerPrefs, Debug,
// QualitySettings, Resources, GUI, WWW) and its enums. The settable members are host hooks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }
	public enum SystemLanguage { English, French, German, Italian, Portuguese, Russian, Spanish, Turkish, Unknown }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Space, F10 }
	public enum LightShadows { None, Hard, Soft }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public static class Application
	{
		/// <summary>Settable by the host; the game targets Android.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>The machine's language, as Unity reports the device's; settable by the host.</summary>
		public static SystemLanguage systemLanguage = Host.MachineLanguage();

		public static void LoadLevel(string name) { Host.LoadScene(name); }
		public static void LoadLevel(int index) { Host.LoadScene(Host.scenes[index]); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation operation = new AsyncOperation();
			Host.LoadLater(name, operation);
			return operation;
		}

		/// <summary>
		/// The URL is only written to the console; Unity hands it to the device to open.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		/// <summary>The player ends: the host sees Host.quit and stops.</summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Host.quit = true;
		}

		// No renderer: the screenshot is a blank placeholder PNG (one white pixel).
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(filename, Convert.FromBase64String(
				"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
			Debug.Log("Screenshot saved: " + filename);
		}
	}

	public class AsyncOperation
	{
		public float progress;
	}

	public static class Screen
	{
		/// <summary>
		/// The size stays 1280 by 720 unless something assigns it; Unity's values are read-only and
		/// follow the real screen.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
		public Touch(TouchPhase phase, Vector2 position, int fingerId) { this.phase = phase; this.position = position; this.fingerId = fingerId; }
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> pressedNext = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 acceleration { get; internal set; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return held.Contains(key) || pressed.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }

		internal static void BeginFrame() { pressed.UnionWith(pressedNext); pressedNext.Clear(); }
		// A lifted finger is seen for one frame, as Ended or Canceled.
		internal static void EndFrame()
		{
			pressed.Clear();
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
		}
		internal static void Clear() { touches.Clear(); held.Clear(); pressed.Clear(); pressedNext.Clear(); axes.Clear(); acceleration = Vector3.zero; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary and are lost when the process ends; Unity writes
		/// PlayerPrefs to persistent storage.
		/// </summary>
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class QualitySettings
	{
		internal static int level;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object asset;
			return Host.resources.TryGetValue(path, out asset) ? asset : null;
		}
	}

	public static class GUI
	{
		internal static string pressed;

		// True in the OnGUI pass after the host pressed the button with this text.
		public static bool Button(Rect position, string text) { return text == pressed; }
	}

	/// <summary>Fetches the URL with HttpClient, which honours HTTP_PROXY.</summary>
	public class WWW
	{
		readonly Task<string> fetch;
		string failure;

		public WWW(string url)
		{
			fetch = Get(url);
		}

		static async Task<string> Get(string url)
		{
			using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
			{
				HttpResponseMessage response = await client.GetAsync(url);
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsStringAsync();
			}
		}

		internal void Wait()
		{
			try { fetch.Wait(); }
			catch (AggregateException e) { failure = e.InnerException.Message; }
		}

		public bool isDone { get { return fetch.IsCompleted; } }
		public string error { get { if (isDone) Wait(); return failure; } }
		public string text { get { return isDone && failure == null ? fetch.Result : ""; } }
	}
}
