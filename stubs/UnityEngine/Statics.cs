// Stand-in for the Unity engine: Time, PlayerPrefs (in memory), Resources (files under src/Resources and
// assets the host registered), Random, Input (keys the host presses), Application, Screen and Debug
// (the log the host reads).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal static int saves;

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Only counts the calls in saves; Unity's Save writes the values to disk.
		/// </summary>
		public static void Save() { saves++; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
		static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv", ".html", ".htm", ".yaml" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object found;
			if (!registered.TryGetValue(path, out found))
			{
				string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
				foreach (string ext in textExtensions)
				{
					if (!File.Exists(basePath + ext)) continue;
					found = new TextAsset(File.ReadAllBytes(basePath + ext)) { name = Path.GetFileName(path) };
					registered[path] = found;
					break;
				}
			}
			return found && systemTypeInstance.IsInstanceOfType(found) ? found : null;
		}

		public static ResourceRequest LoadAsync(string path) { return new ResourceRequest(Load(path)); }

		public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest(Load(path, type)); }

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(1, null) { totalFrames = 1 }; }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run draws the same numbers until InitState is called; Unity
		/// starts from a seed that differs between runs.
		/// </summary>
		internal static System.Random rng = new System.Random(0);
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>
		/// Never returns max itself, as NextDouble stays below 1; Unity's float Range can return
		/// max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static float value { get { return (float)rng.NextDouble(); } }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Plus, Minus, Equals,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		KeypadPlus, KeypadMinus, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum RuntimePlatform { OSXPlayer = 1, WindowsEditor = 7, WebGLPlayer = 17, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20 }

	public static class Application
	{
		internal static readonly Dictionary<string, KeyValuePair<Action, int>> levels = new Dictionary<string, KeyValuePair<Action, int>>();

		/// <summary>
		/// Always true here; in Unity it is false in the editor outside play mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>The platform the game runs on; the stand-in starts as the editor.</summary>
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.WindowsEditor;
		internal static bool quitRequested;

		public static void Quit() { quitRequested = true; }

		/// <summary>Loads a level the host registered over its frames, adding its objects to the scene.</summary>
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			if (!levels.TryGetValue(levelName, out KeyValuePair<Action, int> level))
			{
				Debug.LogError("Level '" + levelName + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			return new AsyncOperation(level.Value, () => EngineHost.LoadScene(level.Key)) { totalFrames = level.Value };
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		internal static readonly List<KeyValuePair<LogType, string>> entries = new List<KeyValuePair<LogType, string>>();

		static void Add(LogType type, object message)
		{
			entries.Add(new KeyValuePair<LogType, string>(type, message == null ? "Null" : message.ToString()));
		}

		public static void Log(object message) { Add(LogType.Log, message); }
		/// <summary>
		/// The context object is ignored; Unity uses it to point the editor console at that object.
		/// </summary>
		public static void Log(object message, Object context) { Add(LogType.Log, message); }
		public static void LogWarning(object message) { Add(LogType.Warning, message); }
		public static void LogWarning(object message, Object context) { Add(LogType.Warning, message); }
		public static void LogError(object message) { Add(LogType.Error, message); }
		public static void LogError(object message, Object context) { Add(LogType.Error, message); }

		public static void LogException(Exception exception) { LogException(exception, null); }

		public static void LogException(Exception exception, Object context)
		{
			Add(LogType.Exception, exception);
			Console.Error.WriteLine(exception);
		}
	}
}
