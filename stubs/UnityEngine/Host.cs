// Host hooks of the UnityEngine stand-in: not Unity API. They do the engine's part for the example
// program and the tests: the player loop, scenes, resources, taps, physics events and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float due; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Action> nextFrame = new List<Action>();
		internal static readonly List<string> scenes = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool loading;
		static string pendingScene;
		static AsyncOperation pendingOperation;

		/// <summary>Seconds one frame of the player loop lasts.</summary>
		public const float FrameTime = 0.02f;
		public static string loadedScene { get; private set; }
		/// <summary>Set by Application.Quit: the player has ended.</summary>
		public static bool quit { get; internal set; }

		/// <summary>Puts every static back as at a new start: objects, scenes, resources, timers, input, PlayerPrefs (the language with them), settings.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); nextFrame.Clear();
			scenes.Clear(); builders.Clear(); resources.Clear();
			pendingScene = null; loadedScene = null;
			Time.time = 0; Time.deltaTime = FrameTime;
			Input.Clear();
			GUI.pressed = null;
			PlayerPrefs.DeleteAll();
			// After Reset the player reports Android and a 1280 by 720 screen, whatever machine
			// runs it.
			Application.platform = RuntimePlatform.Android;
			Application.systemLanguage = MachineLanguage();
			Screen.width = 1280; Screen.height = 720;
			QualitySettings.level = 0;
			LightmapSettings.lightmaps = new[] { new LightmapData() };
			Advertisements.Advertisement.Reset();
			quit = false;
		}

		/// <summary>The machine's language (CultureInfo.CurrentUICulture) as a SystemLanguage; Unknown when it names none.</summary>
		internal static SystemLanguage MachineLanguage()
		{
			CultureInfo culture = CultureInfo.CurrentUICulture;
			while (!culture.IsNeutralCulture && culture.Parent.Name != "")
				culture = culture.Parent;
			SystemLanguage language;
			return Enum.TryParse(culture.EnglishName, out language) ? language : SystemLanguage.Unknown;
		}

		/// <summary>Reads PlayerPrefs from a file kept between runs, as the device keeps them; lines "KEY\tint|string\tVALUE".</summary>
		public static void LoadPrefs(string path)
		{
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split(new[] { '\t' }, 3);
				if (parts.Length == 3)
					PlayerPrefs.values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
			}
		}

		/// <summary>Writes PlayerPrefs back to that file, in the lines LoadPrefs reads.</summary>
		public static void SavePrefs(string path)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in PlayerPrefs.values)
				lines.Add(pair.Key + "\t" + (pair.Value is int ? "int\t" + ((int)pair.Value).ToString(CultureInfo.InvariantCulture) : "string\t" + pair.Value));
			File.WriteAllLines(path, lines);
		}

		/// <summary>Registers a scene; its build index is the order of registration.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add(name);
			builders[name] = build;
		}

		public static void AddResource(string path, Object asset) { resources[path] = asset; }

		/// <summary>The scene object with this name, active or not (GameObject.Find sees active ones only).</summary>
		public static GameObject Find(string name)
		{
			return objects.Find(go => !go.asset && go.name == name);
		}

		/// <summary>Makes an object and its children an asset (a prefab): no messages, not found, kept.</summary>
		public static void Asset(GameObject go)
		{
			go.asset = true;
			foreach (Transform t in go.transform.children)
				Asset(t.gameObject);
		}

		/// <summary>Runs build with messages held back, then wakes what it made, as a scene load does.</summary>
		public static void Build(Action build)
		{
			bool was = loading;
			loading = true;
			try { build(); }
			finally { loading = was; }
			if (!loading)
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null)
						Refresh(go);
		}

		internal static void LoadScene(string name)
		{
			if (!builders.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.asset && !go.keep && go.transform.parent == null)
					Kill(go);
			loadedScene = name;
			Debug.Log("Loaded scene " + name);
			Build(builders[name]);
		}

		internal static void LoadLater(string name, AsyncOperation operation)
		{
			pendingScene = name;
			pendingOperation = operation;
		}

		/// <summary>One frame: Start, FixedUpdate, Update, due Invokes, coroutines, LateUpdate, OnGUI, destroys.</summary>
		public static void Frame()
		{
			// A pending load runs whole at the start of the next frame, and its operation's
			// progress jumps to 1; Unity's asynchronous loads can take several frames.
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
				pendingOperation.progress = 1f;
			}
			foreach (Action a in nextFrame.ToArray())
			{
				nextFrame.Remove(a);
				a();
			}
			// Each frame advances game time by exactly FrameTime and runs FixedUpdate once; in
			// Unity deltaTime is measured and FixedUpdate may run zero or several times a frame.
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			Input.BeginFrame();
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (!mb.started && mb.live)
				{
					mb.started = true;
					Call(mb, "Start", null, false);
				}
			Each("FixedUpdate");
			Each("Update");
			foreach (Invocation i in invokes.ToArray())
				if (i.due <= Time.time + 1e-4f && invokes.Remove(i) && !i.owner.destroyed)
					Call(i.owner, i.method, null, true);
			foreach (Coroutine c in coroutines.ToArray())
			{
				// A coroutine ends here once its script is disabled, not only when the script is
				// destroyed or its object deactivated; Unity keeps a disabled script's coroutines
				// running.
				if (c.owner.destroyed || !c.owner.live) { coroutines.Remove(c); continue; }
				WWW www = c.routine.Current as WWW;
				if (www != null)
					www.Wait();
				// Whatever else the routine yields, it resumes on the next frame; Unity honours
				// waits such as WaitForSeconds.
				if (!Step(c))
					coroutines.Remove(c);
			}
			Each("LateUpdate");
			Each("OnGUI");
			GUI.pressed = null;
			foreach (Object o in destroyQueue.ToArray())
			{
				destroyQueue.Remove(o);
				if (o is GameObject)
					Kill((GameObject)o);
				else if (o is Component && !o.destroyed)
				{
					o.destroyed = true;
					((Component)o).gameObject.components.Remove((Component)o);
					if (o is MonoBehaviour)
						Refresh(((Component)o).gameObject);
				}
			}
			Input.EndFrame();
		}

		static bool Step(Coroutine c)
		{
			try { return c.routine.MoveNext(); }
			catch (Exception e) { Report(e); return false; }
		}

		/// <summary>Runs the player loop for the given seconds of game time.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames; i++)
				Frame();
		}

		/// <summary>A tap on the object: OnClick, when it has an enabled collider to take it.</summary>
		public static void Click(GameObject go)
		{
			Collider collider = go.GetComponent<Collider>();
			if (collider == null || !collider.enabled)
				return;
			Message(go, "OnClick", null);
		}

		/// <summary>A and B collide: OnCollisionEnter on both, each told of the other.</summary>
		public static void Collide(GameObject a, GameObject b)
		{
			Message(a, "OnCollisionEnter", new Collision { gameObject = b });
			Message(b, "OnCollisionEnter", new Collision { gameObject = a });
		}

		/// <summary>A enters trigger B: OnTriggerEnter on both, each with the other's collider.</summary>
		public static void Trigger(GameObject a, GameObject b)
		{
			Message(a, "OnTriggerEnter", b.GetComponent<Collider>());
			Message(b, "OnTriggerEnter", a.GetComponent<Collider>());
		}

		public static void SetTouches(params Touch[] touches) { Input.touches.Clear(); Input.touches.AddRange(touches); }
		public static void HoldKey(KeyCode key, bool down) { if (down) Input.held.Add(key); else Input.held.Remove(key); }
		public static void PressKey(KeyCode key) { Input.pressedNext.Add(key); }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }
		public static void PressGuiButton(string text) { GUI.pressed = text; }

		static void Message(GameObject go, string method, object argument)
		{
			if (!IsLive(go))
				return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour)
					Call((MonoBehaviour)c, method, argument, false);
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb.live && !mb.destroyed && !mb.gameObject.destroyed)
					Call(mb, method, null, false);
		}

		internal static bool IsLive(GameObject go)
		{
			return !go.asset && !go.destroyed && go.activeInHierarchy;
		}

		internal static List<GameObject> LiveObjects()
		{
			return objects.FindAll(IsLive);
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in LiveObjects())
				foreach (Component c in go.components)
					if (c is MonoBehaviour && ((MonoBehaviour)c).live)
						list.Add((MonoBehaviour)c);
			return list;
		}

		/// <summary>Awake, OnEnable and OnDisable as the object and its children become active or not.</summary>
		internal static void Refresh(GameObject go)
		{
			if (loading)
				return;
			bool active = IsLive(go);
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null)
					continue;
				if (active && !mb.awoken)
				{
					mb.awoken = true;
					Call(mb, "Awake", null, false);
				}
				bool should = active && mb.enabled && !mb.destroyed;
				if (should != mb.live)
				{
					mb.live = should;
					Call(mb, should ? "OnEnable" : "OnDisable", null, false);
				}
			}
			foreach (Transform t in go.transform.children.ToArray())
				Refresh(t.gameObject);
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed)
				return;
			go.destroyed = true;
			// Scripts are sent OnDisable here but never OnDestroy, which Unity sends to the
			// scripts of a destroyed object.
			Refresh(go);
			foreach (Transform t in go.transform.children.ToArray())
				Kill(t.gameObject);
			foreach (Component c in go.components)
				c.destroyed = true;
			go.transform.Attach(null);
			objects.Remove(go);
			invokes.RemoveAll(i => ReferenceEquals(i.owner.gameObject, go));
		}

		/// <summary>Calls a message by name, whatever its access; false when the script has no such method.</summary>
		internal static bool Call(MonoBehaviour mb, string method, object argument, bool optional)
		{
			string key = mb.GetType().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = mb.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == method && candidate.GetParameters().Length <= 1)
							m = candidate;
				methods[key] = m;
			}
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { ps[0].IsOptional && argument == null ? ps[0].DefaultValue : argument };
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return true;
		}

		static void Report(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static object Create(Type type)
		{
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(type, true);
			return RuntimeHelpers.GetUninitializedObject(type);
		}

		/// <summary>Instantiate: copies the hierarchy and its components; references inside it point at the copies.</summary>
		internal static GameObject Clone(GameObject source, Action<Transform> place)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<Component> originals = new List<Component>();
			GameObject copy = CloneTree(source, null, map, originals);
			copy.name = source.name + "(Clone)";
			if (place != null)
				place(copy.transform);
			foreach (Component original in originals)
			{
				Component c = (Component)map[original];
				// Every instance field is copied, private and non-serialized ones included, and
				// arrays and generic lists are copied with references into the hierarchy remapped.
				// Other references stay shared with the original. Unity's Instantiate carries over
				// only serialized fields.
				for (Type t = original.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(original), map));
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
					mb.awoken = mb.started = mb.live = false;
			}
			Refresh(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map, List<Component> originals)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeFlag = source.activeFlag;
			go.transform.Attach(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component copy = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
					map[c] = copy;
					originals.Add(c);
					go.components.Add(copy);
				}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, go.transform, map, originals);
			return go;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value != null && !(value is string) && !(value is ValueType) && map.TryGetValue(value, out mapped))
				return mapped;
			Array array = value as Array;
			if (array != null && !array.GetType().GetElementType().IsValueType)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
