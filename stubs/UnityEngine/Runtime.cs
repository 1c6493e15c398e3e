// Stand-in for the Unity engine (not rebuilt): time, input, scene loading, the screen setting, saved
// preferences and the log. The host sets the input for the next frame and names the preferences file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	/// <summary>
	/// Only two keys exist, and their numeric values differ from Unity's KeyCode.
	/// </summary>
	public enum KeyCode { Escape, P }

	public static class Input
	{
		static HashSet<string> next = new HashSet<string>();
		static HashSet<string> now = new HashSet<string>();
		static float horizontal;

		// Host: a key (a KeyCode name) or a button ("Jump", "Fire1") goes down and up in the next frame.
		public static void Tap(string name)
		{
			next.Add(name);
		}

		// Host: the horizontal axis is held at this value from now on.
		public static void Hold(float value)
		{
			horizontal = value;
		}

		internal static void NextFrame()
		{
			now = next;
			next = new HashSet<string>();
		}

		internal static void Reset()
		{
			next.Clear();
			now.Clear();
			horizontal = 0f;
		}

		public static bool GetKeyDown(KeyCode key) { return now.Contains(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return now.Contains(key.ToString()); }
		public static bool GetButtonDown(string buttonName) { return now.Contains(buttonName); }
		/// <summary>
		/// Only the Horizontal axis carries input, and it jumps straight to the held value; in
		/// Unity, Vertical and the other configured axes also read input, and keyboard axes ramp
		/// toward their value.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : 0f; }
		public static bool anyKey { get { return now.Count > 0 || horizontal != 0f; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name)
		{
			LoadLevelAsync(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.Load(index);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			int index = Engine.scenes.FindIndex(scene => scene.Key == name);
			if (index < 0)
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return new AsyncOperation();
			}
			return Engine.Load(index);
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout = -2;
	}

	public static class PlayerPrefs
	{
		// Host: the plain text file the preferences live in; none keeps them in memory only.
		public static string path;
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null)
					return values;
				values = new Dictionary<string, object>();
				if (path == null || !File.Exists(path))
					return values;
				foreach (string line in File.ReadAllLines(path))
				{
					string[] part = line.Split(new char[] { '\t' }, 3);
					if (part[0] == "int")
						values[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
					else if (part[0] == "float")
						values[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
					else
						values[part[1]] = part[2];
				}
				return values;
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			if (path == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				lines.Add(type + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(path, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("ERROR: " + message);
		}
	}
}
