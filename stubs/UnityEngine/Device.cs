// Stand-in for Unity's device and service types (UnityEngine): time, input, logging, application, PlayerPrefs, WWW, Android calls,
// and the components and assets that only hold their values (Animator, AudioSource, Renderer, Camera, Texture2D, Sprite, ...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)Engine.time;
		public static float deltaTime => Engine.Step;
	}

	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Escape, Return }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition, position;
		public int fingerId;
	}

	public static class Input
	{
		static HashSet<KeyCode> next = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		static Queue<Touch[]> drags = new Queue<Touch[]>();
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount => touches.Length;
		/// <summary>
		/// A key stays in this set only for the frame after Press, so GetKey here is the same as
		/// GetKeyDown, while in Unity GetKey stays true as long as a key is held.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static Touch GetTouch(int index) => touches[index];
		/// <summary>
		/// Always 0 in this stub; Unity returns the named axis's input value.
		/// </summary>
		public static float GetAxis(string axisName) => 0;

		internal static void Press(KeyCode key) => next.Add(key);
		internal static void Drag(float dx, float dy, int fingers)
		{
			foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
				drags.Enqueue(Enumerable.Range(0, fingers).Select(f => new Touch { phase = phase, fingerId = f,
					deltaPosition = phase == TouchPhase.Moved ? new Vector2(dx, dy) : Vector2.zero }).ToArray());
		}
		internal static void NextFrame()
		{
			keys = next;
			next = new HashSet<KeyCode>();
			touches = drags.Count > 0 ? drags.Dequeue() : new Touch[0];
		}
		internal static void Clear() { next.Clear(); keys.Clear(); drags.Clear(); touches = new Touch[0]; }
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Write(message == null ? "Null" : message.ToString());
		public static void LogWarning(object message) => Host.Write("Warning: " + message);
		public static void LogError(object message) => Host.Write("Error: " + message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class AsyncOperation { }

	public static class Application
	{
		public static string loadedLevelName => Engine.active.name;
		public static void OpenURL(string url) => Host.Write("OpenURL: " + url);
		public static void Quit() => Host.Write("Application.Quit");
		public static AsyncOperation LoadLevelAsync(string name) { Engine.RequestLoad(name); return new AsyncOperation(); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only; Unity's PlayerPrefs persist on the device between runs.
		/// </summary>
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}

	public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class WaitForEndOfFrame { }

	// Fetches a file:// (a path after it may be relative to the working folder), http:// or https:// address at once.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public string error;
		byte[] bytes = new byte[0];
		/// <summary>
		/// The fetch runs to its end inside the constructor; Unity's WWW loads in the background
		/// and is waited on with yield or isDone.
		/// </summary>
		public WWW(string url)
		{
			try
			{
				if (url.StartsWith("file://")) bytes = File.ReadAllBytes(url.Substring(7));
				else if (url.StartsWith("http://") || url.StartsWith("https://")) bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
				else error = "unsupported URL";
			}
			catch (Exception e) { error = e.Message; }
		}
		/// <summary>
		/// Gives a texture with a size but no pixels; Unity decodes the image.
		/// </summary>
		public Texture2D texture => bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G'
			? new Texture2D(BigEndian(16), BigEndian(20)) : new Texture2D(8, 8);
		int BigEndian(int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
	}

	// Every call is written as a line; CallStatic<T> answers what the host set for that method.
	public class AndroidJavaClass : IDisposable
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string method, params object[] args) => Host.Write("Android: " + className + "." + method + "(" + string.Join(", ", args) + ")");
		public T CallStatic<T>(string method, params object[] args)
		{
			CallStatic(method, args);
			object v = Host.AndroidAnswer(method);
			return v is T t ? t : default;
		}
		public void Dispose() { }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => "standin-device-0001";
		public static string deviceModel => "StandIn Phone";
		public static string deviceName => "standin";
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280×720; Unity reports the real screen size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) => Host.Write("PlayFullScreenMovie: " + path);
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string lastTrigger;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetTrigger(string name) => lastTrigger = name;
		public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0;
		public void Rebind() => lastTrigger = null;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true, isPlaying;
		public float volume = 1, spatialBlend, dopplerLevel = 1, minDistance = 1, maxDistance = 500;
		public void Play() => isPlaying = true;
	}

	public class Renderer : Component { public bool enabled { get => enabledValue; set => enabledValue = value; } }
	public class Camera : Behaviour { }
	public class TextMesh : Component { public string text; }
	public class AudioClip : Object { }
	public class Mesh : Object { }

	public enum TextureFormat { RGB24, ARGB32 }
	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		public byte[] EncodeToPNG()
		{
			byte[] png = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 0, 0, 0, 0, 0 };
			BitConverter.GetBytes(width).Reverse().ToArray().CopyTo(png, 16);
			BitConverter.GetBytes(height).Reverse().ToArray().CopyTo(png, 20);
			return png;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, name = texture?.name ?? "" };
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.All)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text = ""; }
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
		public void SetNativeSize() { }
	}
	public class Button : MonoBehaviour { public bool interactable = true; }
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }
	public struct Scene
	{
		public string name { get; }
		public int buildIndex { get; }
		public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
	}

	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static Scene GetActiveScene() => Engine.active;
		public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
		internal static void RaiseLoaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
		internal static void Clear() => sceneLoaded = null;
	}
}
