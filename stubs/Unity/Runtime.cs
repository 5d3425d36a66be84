// Stand-in for Unity's runtime services (UnityEngine): application, screen, device, time, input,
// GUI, WWW and the Android bridge, with the members the game calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Static services backed by the machine instead of a device. Level loads, quits and opened
	/// URLs are recorded in Host, and device details come from machine files with fallbacks. Input
	/// holds whatever Host puts in it, GUI boxes become text in Host.boxes, and WWW runs an
	/// HttpClient GET.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void LoadLevel(int index) { Host.pendingLevel = index; }
		public static void Quit() { Host.quit = true; }
		// No browser: the host shows the URLs opened.
		public static void OpenURL(string url) { Host.opened.Add(url); }
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		public static string bundleIdentifier
		{
			get
			{
				string line = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "ProjectSettings.asset"))
					.Select(l => l.Trim()).First(l => l.StartsWith("bundleIdentifier:"));
				return line.Substring("bundleIdentifier:".Length).Trim();
			}
		}
	}

	// The device's screen, set by the host.
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static float dpi = 160;
	}

	public static class SystemInfo
	{
		static string Read(string path, string otherwise)
		{
			string text = File.Exists(path) ? File.ReadAllText(path).Trim() : "";
			return text != "" ? text : otherwise;
		}
		public static string deviceUniqueIdentifier { get { return Read("/etc/machine-id", Environment.MachineName); } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string deviceModel { get { return Read("/sys/devices/virtual/dmi/id/product_name", Environment.OSVersion.ToString()); } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// This is a fixed 1/60 second scaled by timeScale, unlike Unity, where deltaTime is the
		/// measured time of the last frame.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum KeyCode { None = 0, Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static KeyCode key;
		internal static readonly List<Touch> touches = new List<Touch>();
		public static bool GetKeyDown(KeyCode code) { return key == code; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class GUI
	{
		public static void Box(Rect position, string text) { Host.boxes.Add(position + " " + text); }
	}

	// An HTTP GET through the machine's proxy setting (http_proxy); text is "" when it fails.
	public class WWW
	{
		readonly Task<string> request;

		public WWW(string url) { request = Get(url); }

		static async Task<string> Get(string url)
		{
			using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
			{
				return await client.GetStringAsync(url);
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }
		public string error { get { return request.IsFaulted ? request.Exception.InnerException.Message : null; } }
		internal void Wait() { ((IAsyncResult)request).AsyncWaitHandle.WaitOne(); }
	}

	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Dispose() { }
	}

	// The Java class of that name is the C# class of the same full name (stubs/Android); any
	// other name throws, as it does off a phone.
	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly Type type;

		public AndroidJavaClass(string className) : base(className)
		{
			type = Type.GetType(className);
			if (type == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		public T GetStatic<T>(string fieldName) { return (T)type.GetField(fieldName).GetValue(null); }
		public T CallStatic<T>(string methodName, params object[] args) { return (T)type.GetMethod(methodName).Invoke(null, args); }
	}
}
