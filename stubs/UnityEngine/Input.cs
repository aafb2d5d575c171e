// Stand-in for the Unity engine, not Unity's code: input, screen and time as the host sets them.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Escape, Menu }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static bool held, wasHeld, down, up;

		public static bool mousePresent { get; set; }
		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];

		public static bool GetKey (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && up;
		}

		// The host's part: a key or the left button is held from now until the host lets it go.
		public static void SetKey (KeyCode key, bool isHeld) {
			if (isHeld)
				keys.Add (key);
			else
				keys.Remove (key);
		}

		public static void SetMouseButton (bool isHeld) {
			held = isHeld;
		}

		// Down and up are true in the one frame after the host presses or releases the button.
		internal static void NextFrame () {
			down = held && !wasHeld;
			up = !held && wasHeld;
			wasHeld = held;
		}

		internal static void Idle () {
			keys.Clear ();
			held = wasHeld = down = up = mousePresent = false;
			mousePosition = new Vector3 (0, 0, 0);
			touches = new Touch[0];
		}
	}

	public static class Screen {
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public static class Time {
		public static float deltaTime { get { return 1f / 60; } }
	}
}
