// Stand-in for the Unity engine (UnityEngine.dll): Time, Input, Debug, Application, PlayerPrefs and Resources.
// Time counts fixed frames of Engine.FrameTime (never the wall clock) so runs repeat exactly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, fixedNow, unscaledNow;
		internal static float delta;
		internal static int frames;
		internal static bool inFixed;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get { return (float)(inFixed ? fixedNow : now); } }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : delta; } }
		public static float unscaledDeltaTime { get { return frames > 0 ? Engine.FrameTime : 0f; } }
		public static float realtimeSinceStartup { get { return (float)unscaledNow; } }

		internal static void Advance()
		{
			frames++;
			delta = Engine.FrameTime * timeScale;
			now += delta;
			unscaledNow += Engine.FrameTime;
		}
		internal static void Reset()
		{
			now = fixedNow = unscaledNow = 0;
			delta = 0f;
			frames = 0;
			inFixed = false;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Answers what the host fed in for the current frame: a key given to Engine.PressKey is down during the
	// next frame only. There is no mouse or touch input.
	public static class Input
	{
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }

		internal static void Advance()
		{
			down = pressed;
			pressed = new HashSet<KeyCode>();
		}
		internal static void Reset() { pressed.Clear(); down.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Log(message); }
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }

		// The folder named by PERSISTENT_DATA_PATH when set, else one under the user's local application data.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityPlayer");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		// Takes effect at the end of the current frame, or at once between frames.
		public static void LoadLevel(string name)
		{
			if (Engine.inFrame) Engine.pendingLoad = name;
			else Engine.LoadScene(name);
		}

		// Done on the next frame, before its Start and Update.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation operation = new AsyncOperation();
			Engine.asyncLoads.Add(new KeyValuePair<string, AsyncOperation>(name, operation));
			return operation;
		}
	}

	// Kept in PlayerPrefs.json under Application.persistentDataPath: read at first use, written by Save().
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}
		static Store store;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Store Data
		{
			get
			{
				if (store == null) store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				return store;
			}
		}
		static T Get<T>(Dictionary<string, T> values, string key, T defaultValue)
		{
			T value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(Data.Ints, key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(Data.Floats, key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(Data.Strings, key, defaultValue); }
		public static void SetInt(string key, int value) { DeleteKey(key); Data.Ints[key] = value; }
		public static void SetFloat(string key, float value) { DeleteKey(key); Data.Floats[key] = value; }
		public static void SetString(string key, string value) { DeleteKey(key); Data.Strings[key] = value; }
		public static void DeleteKey(string key) { Data.Ints.Remove(key); Data.Floats.Remove(key); Data.Strings.Remove(key); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data)); }
		internal static void Reset() { store = null; }
	}

	public static class Resources
	{
		// Resources/<path>.json beside the program (Engine.DataPath): the prefab, a template outside the scene.
		public static Object Load(string path) { return Prefab.Load(path); }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}
}
