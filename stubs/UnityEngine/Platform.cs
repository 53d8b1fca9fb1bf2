// Stand-in for the Unity engine (UnityEngine core): Time, Input, Screen, SystemInfo, Application, PlayerPrefs, Debug and the Android bridge.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float time => (float)now;
		public static float deltaTime { get; internal set; } = Engine.FrameStep;
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Touch(Vector2 position, Vector2 deltaPosition) { this.position = position; this.deltaPosition = deltaPosition; }
		public Vector2 position { get; }
		public Vector2 deltaPosition { get; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		public static void SetMousePosition(Vector3 position) => mousePosition = position;
		public static void PressKey(KeyCode key) => keys.Add(key);
		public static void SetTouches(params Touch[] touches) => Input.touches = touches;

		internal static void EndFrame()
		{
			keys.Clear();
			touches = new Touch[0];
		}

		internal static void Clear()
		{
			EndFrame();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public enum DeviceType { Handheld = 1 }

	public static class SystemInfo
	{
		public static DeviceType deviceType => DeviceType.Handheld;
		public static string graphicsDeviceVersion => "Null Device";
		public static int systemMemorySize => 2048;

		// The device is its data folder: its id is made once and kept there.
		public static string deviceUniqueIdentifier
		{
			get
			{
				var file = Path.Combine(Application.persistentDataPath, "device-id");
				if (!File.Exists(file))
					File.WriteAllText(file, Guid.NewGuid().ToString("N"));
				return File.ReadAllText(file);
			}
		}
	}

	public enum TextAnchor { LowerCenter = 7 }

	public static class Debug
	{
		public static void Log(object message) => Engine.Output.WriteLine(message?.ToString() ?? "Null");
	}

	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("GAME_DATA");
				path = Path.GetFullPath(string.IsNullOrEmpty(path) ? "data" : path);
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static bool isEditor => true;
		public static void OpenURL(string url) => Engine.Output.WriteLine("OpenURL: " + url);
		public static void Quit() => Engine.quitRequested = true;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string loadedFrom;

		static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

		static Dictionary<string, string> Prefs
		{
			get
			{
				var file = FilePath;
				if (prefs == null || loadedFrom != file)
				{
					prefs = new Dictionary<string, string>();
					loadedFrom = file;
					if (File.Exists(file))
						foreach (var line in File.ReadAllLines(file))
						{
							int i = line.IndexOf('=');
							if (i > 0) prefs[line.Substring(0, i)] = line.Substring(i + 1);
						}
				}
				return prefs;
			}
		}

		public static string GetString(string key) => Prefs.TryGetValue(key, out var v) ? v : "";
		public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : 0;
		public static bool HasKey(string key) => Prefs.ContainsKey(key);

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
			File.WriteAllLines(loadedFrom, prefs.Select(p => p.Key + "=" + p.Value));
		}

		internal static void Drop() => prefs = null;
	}

	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) => default;
		public T GetStatic<T>(string fieldName) => default;
		public T CallStatic<T>(string methodName, params object[] args) => default;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
