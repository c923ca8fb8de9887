// Stand-in for the game engine: the host's own surface, which is no engine type. The host (a test
// or the example) registers scene set-ups and resources, makes prefabs, runs frames and sets the
// input that a device would give; it can read what the engine logged and what the application
// asked of the device.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Host {
		/// <summary>Every line that Debug.Log and Debug.LogError wrote, errors with "Error: ".</summary>
		public static readonly List<string> log = new List<string>();
		public static bool quitRequested;
		public static string openedURL;

		/// <summary>A fresh world: no objects, scenes or resources; time, input and prefs anew.</summary>
		public static void Reset () {
			World.Clear();
			Physics.Clear();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Time.levelLoadTime = 0f;
			Application.loadedLevelName = null;
			Input.held.Clear();
			Input.touchList = new Touch[0];
			PlayerPrefs.values.Clear();
			log.Clear();
			quitRequested = false;
			openedURL = null;
		}

		/// <summary>The set-up that Application.LoadLevel(name) runs; Awake follows it.</summary>
		public static void RegisterScene (string name, Action setup) {
			World.scenes[name] = setup;
		}

		/// <summary>What Resources.Load(path, type) gives.</summary>
		public static void RegisterResource (string path, Object asset) {
			World.resources[path] = asset;
		}

		/// <summary>An object outside the scene, to be copied by Instantiate: it is not found,
		/// updated or sent messages, and a scene load keeps it.</summary>
		public static GameObject Prefab (string name) {
			GameObject prefab = new GameObject(name);
			prefab.prefabRoot = true;
			return prefab;
		}

		/// <summary>Loads a level at once, as Application.LoadLevel does at the end of a frame.</summary>
		public static void LoadLevel (string name) {
			World.LoadLevel(name);
		}

		/// <summary>One frame of the given real length; time moves by it times timeScale.</summary>
		public static void Step (float seconds = 1f / 60f) {
			foreach (string key in Input.held.Keys.Where(k => Input.held[k] < 0).ToList())
				Input.held[key] = World.frame + 1;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			World.Frame();
			for (int i = 0; i < Input.touchList.Length; i++) {
				if (Input.touchList[i].phase == TouchPhase.Began)
					Input.touchList[i].phase = TouchPhase.Stationary;
			}
		}

		/// <summary>Frames of the given length for a span of real time.</summary>
		public static void Run (float seconds, float frame = 1f / 60f) {
			for (float run = 0f; run < seconds - frame * 0.001f; run += frame)
				Step(frame);
		}

		/// <summary>Holds or releases a key by its engine name ("k", "1", "escape", "left", ...).</summary>
		public static void SetKey (string name, bool held) {
			if (!held)
				Input.held.Remove(name);
			else if (!Input.held.ContainsKey(name))
				Input.held[name] = -1;
		}

		/// <summary>The touches on the screen from the next frame on; a touch that began is stationary
		/// after one frame.</summary>
		public static void SetTouches (params Touch[] touches) {
			Input.touchList = touches.ToArray();
		}
	}
}
