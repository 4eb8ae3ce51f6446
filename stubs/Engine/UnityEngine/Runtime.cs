// Stand-in for the Unity engine: time, input, screen, saved preferences, resources, the
// application, logging, downloads, audio and device information.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1f;
		internal static float realtime;

		internal static void Reset() { time = 0f; deltaTime = 0f; timeScale = 1f; realtime = 0f; }

		/// <summary>
		/// Each frame lasts a fixed Engine.FrameSeconds, which timeScale scales into deltaTime and
		/// time, while realtime ignores the scale; Unity measures the real time between frames
		/// instead.
		/// </summary>
		internal static void Advance()
		{
			deltaTime = Engine.FrameSeconds * timeScale;
			time += deltaTime;
			realtime += Engine.FrameSeconds;
		}
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool mouseDown;
		static Vector3 mouse;
		static Touch[] currentTouches = new Touch[0];
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 acceleration;

		/// <summary>
		/// Only button 0 is ever down here, and other buttons give false, where Unity reports them.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static Vector3 mousePosition { get { return mouse; } }
		public static Touch[] touches { get { return currentTouches; } }
		public static int touchCount { get { return currentTouches.Length; } }
		public static Touch GetTouch(int index) { return currentTouches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		/// <summary>Stand-in entry: a touch and a click at screen pixel (x, y) from the bottom left, for the next frame.</summary>
		public static void Tap(float x, float y)
		{
			mouseDown = true;
			mouse = new Vector3(x, y, 0f);
			currentTouches = new[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Began } };
		}

		/// <summary>Stand-in entry: a key press for the next frame.</summary>
		public static void PressKey(KeyCode key) { keys.Add(key); }

		internal static void Clear()
		{
			mouseDown = false;
			currentTouches = new Touch[0];
			keys.Clear();
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed at 768 by 1024 and writable here, where Unity's Screen.width and
		/// Screen.height are read-only and give the real display size.
		/// </summary>
		public static int width = 768;
		public static int height = 1024;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store = new Store();

		internal static void Load() { store = Application.ReadData<Store>("PlayerPrefs.json"); }

		static void Save() { Application.WriteData("PlayerPrefs.json", store); }

		public static int GetInt(string key) { return store.ints.TryGetValue(key, out int v) ? v : 0; }
		public static float GetFloat(string key) { return store.floats.TryGetValue(key, out float v) ? v : 0f; }
		public static string GetString(string key) { return store.strings.TryGetValue(key, out string v) ? v : ""; }
		/// <summary>
		/// Every setter writes the whole store to PlayerPrefs.json at once, where Unity keeps
		/// changes in memory until PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetInt(string key, int value) { store.ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { store.floats[key] = value; Save(); }
		public static void SetString(string key, string value) { store.strings[key] = value; Save(); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// No sound is made, and isPlaying stays true until Pause, where Unity clears it when a
		/// non-looping clip ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			Debug.Log("[audio] play " + (clip != null ? clip.name : "nothing") + (loop ? " (loop)" : "") + " volume " + volume.ToString("F2", CultureInfo.InvariantCulture));
		}

		public void Pause()
		{
			isPlaying = false;
			Debug.Log("[audio] pause " + (clip != null ? clip.name : "nothing"));
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Debug.Log("[audio] play " + (oneShot != null ? oneShot.name : "nothing"));
		}
	}

	public static class Resources
	{
		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		// Prefabs come from the scenes stand-in; text and audio from the copied src/Resources files.
		public static Object Load(string path, Type type)
		{
			if (type != typeof(TextAsset) && type != typeof(AudioClip) && Engine.prefabs.TryGetValue(path, out Func<GameObject> builder))
				return new GameObject(path.Substring(path.LastIndexOf('/') + 1), builder);
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			string name = Path.GetFileNameWithoutExtension(file);
			bool audio = new[] { ".wav", ".ogg", ".mp3" }.Contains(Path.GetExtension(file));
			if (audio && type != typeof(TextAsset)) return new AudioClip { name = name };
			if (!audio && type != typeof(AudioClip)) return new TextAsset { name = name, text = File.ReadAllText(file) };
			return null;
		}
	}

	public enum SystemLanguage { English }

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Environment.CurrentDirectory, "data");
		/// <summary>
		/// This is always English here, where Unity gives the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static string loadedLevelName { get { return Engine.sceneName; } }

		// The scene is swapped at the end of the frame, as in Unity.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quitRequested = true;
		}

		// The stand-in has no renderer, so the screenshot is a blank placeholder file.
		public static void CaptureScreenshot(string filename)
		{
			Directory.CreateDirectory(persistentDataPath);
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new byte[0]);
			Debug.Log("[screenshot] " + Path.Combine(persistentDataPath, filename));
		}

		/// <summary>
		/// This only logs the address, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("[open url] " + url); }

		// The stand-ins' saved state: a JSON file in the data folder, read back on the next launch.
		internal static T ReadData<T>(string file) where T : new()
		{
			string path = Path.Combine(persistentDataPath, file);
			return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path)) : new T();
		}

		internal static void WriteData<T>(string file, T data)
		{
			Directory.CreateDirectory(persistentDataPath);
			File.WriteAllText(Path.Combine(persistentDataPath, file), JsonSerializer.Serialize(data));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogError(object message) { Engine.Write("ERROR: " + message); }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in device"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
	}

	/// <summary>Fetches http(s) and file URLs on a worker, so frames go on while it loads.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> task;

		public WWW(string url)
		{
			task = url.StartsWith("file://")
				? Task.Run(() => File.ReadAllText(new Uri(url).LocalPath))
				: client.GetStringAsync(url);
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return task.IsFaulted ? task.Exception.GetBaseException().Message : null; } }
		public string text { get { return task.IsCompletedSuccessfully ? task.Result : ""; } }
	}
}
