// Stand-in for the game engine (UnityEngine): time, the application, input, saved preferences,
// the device, the log and resources. The host (Host.cs) sets what a device would give.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine {

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>Kept across scene loads, as in the engine.</summary>
		public static float timeScale = 1f;
		internal static float levelLoadTime;

		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
	}

	public enum RuntimePlatform { IPhonePlayer, Android }

	public static class Application {
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Data"); } }
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZombieShooter");
		public static bool runInBackground = true;
		public static string loadedLevelName { get; internal set; }

		/// <summary>Loads the level at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			World.pendingLevel = name;
		}

		public static void Quit () {
			Host.quitRequested = true;
			Debug.Log("Application.Quit");
		}

		public static void CancelQuit () {
			Host.quitRequested = false;
		}

		public static void OpenURL (string url) {
			Host.openedURL = url;
			Debug.Log("Application.OpenURL " + url);
		}
	}

	public enum KeyCode { None, Space, Escape, Home, Menu }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Keys are held by name ("k", "1", "escape", "left", ...); the host sets them.</summary>
	public static class Input {
		internal static readonly Dictionary<string, int> held = new Dictionary<string, int>();
		internal static Touch[] touchList = new Touch[0];

		static string Name (KeyCode key) {
			return key.ToString().ToLowerInvariant();
		}

		public static bool GetKey (string name) { return held.ContainsKey(name); }
		public static bool GetKey (KeyCode key) { return GetKey(Name(key)); }

		/// <summary>True in the first frame that the key is held.</summary>
		public static bool GetKeyDown (string name) {
			int frame;
			return held.TryGetValue(name, out frame) && frame == World.frame;
		}

		public static bool GetKeyDown (KeyCode key) { return GetKeyDown(Name(key)); }

		public static float GetAxis (string axisName) {
			if (axisName != "Horizontal")
				return 0f;
			float value = 0f;
			if (GetKey("right") || GetKey("d"))
				value += 1f;
			if (GetKey("left") || GetKey("a"))
				value -= 1f;
			return value;
		}

		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
	}

	/// <summary>Kept in memory for the life of the world.</summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static void SetString (string key, string value) { values[key] = value; }
	}

	public static class SystemInfo {
		/// <summary>Stable on a machine: made from the machine's and the user's names.</summary>
		public static string deviceUniqueIdentifier {
			get {
				byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Write(message == null ? "Null" : message.ToString());
		}

		public static void LogError (object message) {
			Write("Error: " + message);
		}

		static void Write (string line) {
			Host.log.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class Resources {
		/// <summary>The asset that the host registered under the path, if it is of the type.</summary>
		public static Object Load (string path, Type systemTypeInstance) {
			Object asset;
			return World.resources.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}
}
