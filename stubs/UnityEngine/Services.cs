// Stand-in for Unity's services (UnityEngine): time, input, screen, cursor, log, immediate GUI, application, PlayerPrefs, Resources, WWW.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, realNow;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)now; } }
		public static float realtimeSinceStartup { get { return (float)realNow; } }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { Space, UpArrow, DownArrow, LeftArrow, RightArrow, LeftAlt, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
	}

	// the host sets the input before a frame; what is "down" or released lasts that frame
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static bool fireUp;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// Only the name Fire1 is known here, and it is up only in the frame after ReleaseFire1.
		/// Any other name gives false, whereas Unity throws ArgumentException for a button not set
		/// up in the Input Manager.
		/// </summary>
		public static bool GetButtonUp(string buttonName) { return buttonName == "Fire1" && fireUp; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed) held.Remove(key);
		}
		public static void ReleaseFire1() { fireUp = true; }
		internal static void EndFrame() { down.Clear(); fireUp = false; }
		internal static void Reset() { held.Clear(); EndFrame(); touches = new Touch[0]; mousePosition = Vector3.zero; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		public static int width = 800, height = 480, sleepTimeout;
		public static bool showCursor = true;
	}

	public enum CursorMode { Auto }

	public static class Cursor
	{
		public static Texture2D current { get; private set; }
		/// <summary>
		/// The hotspot and mode are ignored in this stub, which only records the texture and logs
		/// the change. Unity instead changes the pointer drawn on screen, using the hotspot as the
		/// click point.
		/// </summary>
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
		{
			current = texture;
			Debug.Log("Cursor: " + (texture ? texture.name : "system"));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); Engine.errors.Add(message.ToString()); }
		/// <summary>
		/// Empty in this stub, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	// what OnGUI drew this frame is kept in drawn, and each button's rect by its text and by its first line (the first drawn), for the host
	public static class GUI
	{
		public static readonly List<string> drawn = new List<string>();
		public static readonly Dictionary<string, Rect> buttons = new Dictionary<string, Rect>();
		public static bool Button(Rect position, string text)
		{
			drawn.Add("Button: " + text);
			buttons.TryAdd(text.Replace('\n', ' '), position);
			buttons.TryAdd(text.Split('\n')[0], position);
			return Input.GetButtonUp("Fire1") && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
		public static void Label(Rect position, string text) { drawn.Add("Label: " + text); }
		public static void DrawTexture(Rect position, Texture image) { drawn.Add("Texture: " + (image ? image.name : "none")); }
	}

	public static class Application
	{
		internal static int pending = -1;
		public static readonly List<string> openedURLs = new List<string>();
		public static string loadedLevelName { get; internal set; }
		public static string absoluteURL { get { return ""; } }
		public static bool quitting { get; internal set; }

		public static void LoadLevel(string name)
		{
			pending = Array.IndexOf(Engine.scenes, name);
			if (pending < 0) Debug.LogError("Level '" + name + "' is not in the build");
		}
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL: " + url); }
		public static void Quit() { quitting = true; Debug.Log("Application.Quit"); }
	}

	// kept in a file, so that a second start sees the first one's values
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;

		internal static void Open(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path)) { string[] kv = line.Split('\t'); values[kv[0]] = kv[1]; }
		}
		/// <summary>
		/// Every Set rewrites the whole file at once. Unity instead keeps changes in memory until
		/// PlayerPrefs.Save is called or the application quits.
		/// </summary>
		static void Set(string key, string value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + kv.Value));
		}
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(values[key], inv) : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return HasKey(key) ? float.Parse(values[key], inv) : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(inv)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", inv)); }
	}

	// path.json gives a prefab, path.png a Texture2D, path.wav an AudioClip, nothing gives null
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			string file = Path.Combine(folder, path), name = Path.GetFileName(path);
			if (File.Exists(file + ".json")) asset = Prefab.Read(name, File.ReadAllText(file + ".json"));
			else if (File.Exists(file + ".png")) asset = new Texture2D { name = name };
			else if (File.Exists(file + ".wav")) asset = new AudioClip { name = name };
			return loaded[path] = asset;
		}
		/// <summary>
		/// Empty in this stub and returns nothing, unlike Unity, which frees assets no longer
		/// referenced and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// a real HTTP GET; nothing here reaches the web, so WWW_BASE_URL (e.g. http://127.0.0.1:8080) points the
	// address's scheme and host at a server on this machine; without it an http address fails untried
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> get;
		readonly string fail;

		public WWW(string url)
		{
			string host = Environment.GetEnvironmentVariable("WWW_BASE_URL");
			Uri uri = new Uri(url);
			if (string.IsNullOrEmpty(host)) fail = "Couldn't resolve host '" + uri.Host + "': no network here (WWW_BASE_URL is not set)";
			else get = client.GetByteArrayAsync(host.TrimEnd('/') + uri.PathAndQuery);
		}

		// the host runs frames faster than real time, so the first frame that asks waits for the answer
		public bool isDone { get { if (get != null) ((IAsyncResult)get).AsyncWaitHandle.WaitOne(); return true; } }
		public string error { get { return fail ?? (get.IsCompletedSuccessfully ? null : get.Exception.GetBaseException().Message); } }
		public byte[] bytes { get { return error == null ? get.Result : new byte[0]; } }
	}
}
