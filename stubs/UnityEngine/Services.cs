// Stand-in for the Unity engine: time, screen, input, application, log and PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// This stub reports a fixed 960 by 640 screen, unlike Unity, which gives the real window
		/// size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape, Backspace, Return }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>The mouse and the keys that the console player presses; a desktop has no touches.</summary>
	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool held, down, up;
		internal static HashSet<string> keys = new HashSet<string>();

		public static bool multiTouchEnabled { get; set; }
		/// <summary>
		/// The touch count is always zero in this stub, unlike Unity on a touch device.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException("index"); }
		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(string name) { return name != null && keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }
	}

	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer,
		WindowsEditor, IPhonePlayer, Android, LinuxPlayer
	}

	public static class Application
	{
		internal static string pendingLevel;
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always LinuxPlayer in this stub, unlike Unity, which reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		/// <summary>Loads at the end of the frame; the last call in a frame wins.</summary>
		public static void LoadLevel(string name) { pendingLevel = name; }
		/// <summary>
		/// This stub only sets a flag on Player, while Unity closes the running player.
		/// </summary>
		public static void Quit() { Player.quitting = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		/// <summary>
		/// This stub only writes a line, where Unity pauses the editor.
		/// </summary>
		public static void Break() { Console.Error.WriteLine("Debug.Break"); }
	}

	/// <summary>
	/// Kept in a file: its path is in PLAYERPREFS_FILE, by default under the user's config folder.
	/// Each line is a type letter (i, f or s), the key and the value, tab-separated and escaped.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;
		private static string file;

		public static string path
		{
			get
			{
				string set = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				if(!string.IsNullOrEmpty(set)) return set;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "interval-game", "game.prefs");
			}
		}

		private static Dictionary<string, object> store
		{
			get
			{
				if(values != null && file == path) return values;
				file = path;
				values = new Dictionary<string, object>();
				if(!File.Exists(file)) return values;
				foreach(string line in File.ReadAllLines(file))
				{
					string[] part = line.Split('\t');
					if(part.Length != 3) continue;
					string key = Unescape(part[1]), value = Unescape(part[2]);
					if(part[0] == "i") values[key] = int.Parse(value, CultureInfo.InvariantCulture);
					else if(part[0] == "f") values[key] = float.Parse(value, CultureInfo.InvariantCulture);
					else values[key] = value;
				}
				return values;
			}
		}

		private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		private static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for(int i = 0; i < s.Length; i++)
			{
				if(s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}

		private static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach(KeyValuePair<string, object> kv in store)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string value = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				b.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllText(file, b.ToString());
		}

		/// <summary>
		/// Each change is written to the file at once in this stub, while Unity keeps changes in
		/// memory until PlayerPrefs.Save or quitting.
		/// </summary>
		private static void Set(string key, object value) { store[key] = value; Save(); }
		private static T Get<T>(string key, T defaultValue) { return store.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return store.ContainsKey(key); }
		public static void DeleteKey(string key) { if(store.Remove(key)) Save(); }
		public static void DeleteAll() { store.Clear(); Save(); }
	}
}
