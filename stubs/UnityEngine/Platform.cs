// Stand-in for the engine's platform services: game and real time, keys and touches set by the host for one frame,
// a portrait phone screen, Application (Android, English, scene loading, quit, paths), PlayerPrefs kept in memory and
// saved to a file, Resources served from what the host registered, WWW reading files from disk, and the Debug log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// The host queues keys and touches, and BeginFrame moves them into the current frame's sets,
	/// while Advance adds the real seconds that passed to Time. PlayerPrefs reads its file on first
	/// use, and Unload drops the cache so that the next access reads the file again.
	/// </summary>
	public class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float fixedDeltaTime { get; set; }
		public static float timeScale { get; set; }

		internal static void Reset()
		{
			time = 0f;
			deltaTime = 0f;
			realtimeSinceStartup = 0f;
			fixedDeltaTime = 0.02f;
			timeScale = 1f;
		}

		internal static void Advance(float realDelta)
		{
			realtimeSinceStartup += realDelta;
			// deltaTime is not capped here, whereas the engine limits it to Time.maximumDeltaTime,
			// a third of a second by default.
			deltaTime = realDelta * timeScale;
			time += deltaTime;
		}

		static Time() { Reset(); }
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		A = 97,
		D = 100,
		P = 112,
		S = 115
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public class Input
	{
		static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		static Touch[] s_PendingTouches = new Touch[0];
		static Touch[] s_Touches = new Touch[0];

		public static bool multiTouchEnabled { get; set; }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static int touchCount { get { return s_Touches.Length; } }

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key) || s_Down.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }

		/// <summary>Host: the key goes down during the next frame.</summary>
		public static void PressKey(KeyCode key) { s_Pressed.Add(key); }

		/// <summary>Host: the key stays held (or is let go) from the next frame on.</summary>
		public static void HoldKey(KeyCode key, bool down)
		{
			if (down)
			{
				if (!s_Held.Contains(key))
				{
					s_Pressed.Add(key);
				}
				s_Held.Add(key);
			}
			else
			{
				s_Held.Remove(key);
			}
		}

		/// <summary>Host: the touches seen during the next frame.</summary>
		public static void SetTouches(params Touch[] touches) { s_PendingTouches = touches; }

		internal static void Reset()
		{
			s_Held.Clear();
			s_Pressed.Clear();
			s_Down.Clear();
			s_PendingTouches = new Touch[0];
			s_Touches = new Touch[0];
		}

		internal static void BeginFrame()
		{
			s_Down.Clear();
			s_Down.UnionWith(s_Pressed);
			s_Pressed.Clear();
			s_Touches = s_PendingTouches;
			s_PendingTouches = new Touch[0];
		}

		internal static void EndFrame() { }
	}

	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		French = 14,
		ChineseSimplified = 40,
		ChineseTraditional = 41
	}

	public sealed class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>English unless the host sets another.</summary>
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

		public static int targetFrameRate { get; set; }

		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		public static string persistentDataPath { get { return Engine.PersistentPath; } }

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.QuitRequested = true;
		}
	}

	public sealed class Screen
	{
		/// <summary>
		/// These sizes are fixed here, whereas the engine reports the real display size.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
	}

	/// <summary>Kept in memory; written to a file under persistentDataPath on Save and when the host stops.</summary>
	public sealed class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = new Dictionary<string, object>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
						{
							string[] parts = line.Split('\t');
							if (parts.Length < 3)
							{
								continue;
							}
							string value = Uri.UnescapeDataString(parts[2]);
							string key = Uri.UnescapeDataString(parts[0]);
							if (parts[1] == "i")
							{
								s_Values[key] = int.Parse(value, CultureInfo.InvariantCulture);
							}
							else if (parts[1] == "f")
							{
								s_Values[key] = float.Parse(value, CultureInfo.InvariantCulture);
							}
							else
							{
								s_Values[key] = value;
							}
						}
					}
				}
				return s_Values;
			}
		}

		internal static void Unload() { s_Values = null; }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			if (s_Values == null)
			{
				return;
			}
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in s_Values)
			{
				string type = pair.Value is int ? "i" : (pair.Value is float ? "f" : "s");
				string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				lines.Add(Uri.EscapeDataString(pair.Key) + "\t" + type + "\t" + Uri.EscapeDataString(value));
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, lines, Encoding.UTF8);
		}
	}

	public sealed class Resources
	{
		public static Object Load(string path) { return Engine.LoadResource(path); }
	}

	/// <summary>Reads file:// URLs and plain paths from disk at once; no network.</summary>
	public sealed class WWW
	{
		byte[] m_Bytes;

		public WWW(string url)
		{
			string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
			if (path.Contains("://"))
			{
				error = "Cannot connect to destination host";
			}
			else if (!File.Exists(path))
			{
				error = "Couldn't open file " + path;
			}
			else
			{
				m_Bytes = File.ReadAllBytes(path);
			}
		}

		public bool isDone { get { return true; } }
		public string error { get; private set; }
		public byte[] bytes { get { return m_Bytes ?? new byte[0]; } }
		/// <summary>
		/// Any file that was read gives a bundle here, whatever its bytes, whereas in the engine
		/// data that is not a bundle gives null.
		/// </summary>
		public AssetBundle assetBundle { get { return m_Bytes == null ? null : new AssetBundle(); } }
	}

	/// <summary>No bundle format can be read here: a bundle holds no main asset.</summary>
	public sealed class AssetBundle : Object
	{
		public Object mainAsset { get { return null; } }
		public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
	}

	public class Debug
	{
		public static void Log(object message) { Engine.WriteLog(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Engine.LogWarning(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.LogError(message == null ? "Null" : message.ToString()); }
	}
}
