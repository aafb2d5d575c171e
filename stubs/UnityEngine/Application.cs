// Stand-in for the Unity engine, not Unity's code: the frame loop, scene loads through builders that the
// host registers, PlayerPrefs in memory and the log on standard error.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Application {
		static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static string nextLevel;

		public static string loadedLevelName { get; private set; }
		public static event Action quitting;

		// The level loads at the end of this frame.
		public static void LoadLevel (string name) {
			nextLevel = name;
		}

		public static void Quit () {
			if (quitting != null)
				quitting ();
		}

		// There is no browser here: the address is printed.
		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}

		// The host's part: the scenes' builders, one frame, and a fresh start.
		public static void RegisterLevel (string name, Action build) {
			builders[name] = build;
		}

		// Runs one frame; true when a level loaded at its end.
		public static bool RunFrame () {
			Input.NextFrame ();
			// Scripts that a Start adds start in the same frame; those that an Update adds, in the next.
			List<MonoBehaviour> starting;
			while ((starting = MonoBehaviour.scripts.FindAll (script => !script.destroyed && script.enabled && !script.started)).Count > 0)
				foreach (MonoBehaviour script in starting) {
					script.started = true;
					if (script.start != null)
						script.start ();
				}
			foreach (MonoBehaviour script in MonoBehaviour.scripts.ToArray ())
				if (!script.destroyed && script.enabled && script.started && script.update != null)
					script.update ();
			foreach (AudioSource source in Object.FindObjectsOfType<AudioSource> ())
				source.Advance (Time.deltaTime);
			MonoBehaviour.scripts.RemoveAll (script => script.destroyed);
			if (nextLevel == null)
				return false;
			foreach (GameObject go in GameObject.live.ToArray ())
				if (go.transform.parent == null && !go.kept && !go.destroyed)
					Object.Destroy (go);
			loadedLevelName = nextLevel;
			nextLevel = null;
			builders[loadedLevelName] ();
			return true;
		}

		public static void Restart () {
			GameObject.live.Clear ();
			MonoBehaviour.scripts.Clear ();
			builders.Clear ();
			nextLevel = loadedLevelName = null;
			quitting = null;
			PlayerPrefs.DeleteAll ();
			Input.Idle ();
			Screen.width = 1920;
			Screen.height = 1080;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString (string key) {
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}

		internal static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}
}
