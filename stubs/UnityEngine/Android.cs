// Stand-in for UnityEngine's Android Java bridge. There is no Java runtime: each call is logged with
// its class, method and arguments; an AndroidJavaRunnable argument runs at once; a call asking for an
// AndroidJavaObject gets a new one; other results are the type's default.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public struct jvalue { public IntPtr l; }

	public class AndroidJavaObject : IDisposable
	{
		internal static readonly List<string> handles = new List<string>();
		readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Log("new " + className, args);
		}

		internal AndroidJavaObject(string className, bool quiet) { this.className = className; }

		public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Result<T>(className + "." + methodName, args); }
		public void CallStatic(string methodName, params object[] args) { Call<object>(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }
		public T GetStatic<T>(string fieldName) { return Result<T>(className + "." + fieldName, new object[0]); }
		public IntPtr GetRawObject() { return Handle(className); }
		public IntPtr GetRawClass() { return Handle(className); }
		/// <summary>
		/// This releases nothing, whereas Unity's Dispose frees the Java reference.
		/// </summary>
		public void Dispose() { }
		public override string ToString() { return className; }

		internal static IntPtr Handle(string name)
		{
			handles.Add(name);
			return new IntPtr(handles.Count);
		}

		internal static T Result<T>(string call, object[] args)
		{
			Log(call, args);
			// Unity instead hands these arguments to Java as Runnables, and Java runs them only
			// when it calls them.
			foreach (object a in args)
				if (a is AndroidJavaRunnable)
					((AndroidJavaRunnable)a)();
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(call, true);
			return default(T);
		}

		static void Log(string call, object[] args)
		{
			Debug.Log("Java: " + call + "(" + string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.ToString())) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		/// <summary>
		/// The class is never looked up, so any name works here; Unity throws an
		/// AndroidJavaException for a class Java cannot find.
		/// </summary>
		public AndroidJavaClass(string className) : base(className, true) { }
	}

	public static class AndroidJNIHelper
	{
		public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature)
		{
			return AndroidJavaObject.Handle(AndroidJavaObject.handles[(int)javaClass - 1] + "." + methodName);
		}
	}

	public static class AndroidJNI
	{
		static T Call<T>(IntPtr methodID) { return AndroidJavaObject.Result<T>(AndroidJavaObject.handles[(int)methodID - 1], new object[0]); }
		public static string CallStringMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { return Call<string>(methodID); }
		public static bool CallBooleanMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { return Call<bool>(methodID); }
		public static long CallLongMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { return Call<long>(methodID); }
	}
}
