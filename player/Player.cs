// The host's part, which Unity's player does in the real game: it starts the first scene, runs frames
// of 1/60 s and reads typed commands, one a line, printing what the screen shows.
using System;
using System.Globalization;
using UnityEngine;
using Object = UnityEngine.Object;

public class Player {
	public bool quit;

	public Player () {
		Application.Restart ();
		Application.quitting += () => quit = true;
		Input.mousePresent = true;
		Scenes.Register ();
		Application.LoadLevel ("Begining");
	}

	public static void Main () {
		Player player = new Player ();
		// The first frame loads the first scene.
		player.Do ("wait 1");
		string line;
		while (!player.quit && (line = Console.ReadLine ()) != null)
			player.Do (line);
	}

	public void Do (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? "" : words[0]) {
			case "": break;
			case "click": Click (words[1]); break;
			case "swipe": Swipe (float.Parse (words[1], CultureInfo.InvariantCulture)); break;
			case "key": Key ((KeyCode)Enum.Parse (typeof (KeyCode), words[1])); break;
			case "wait": Wait (int.Parse (words[1])); break;
			case "screen":
				Screen.width = int.Parse (words[1]);
				Screen.height = int.Parse (words[2]);
				break;
			case "show": Show (); break;
			default: Console.WriteLine ("unknown command: " + line); break;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Console.WriteLine ("cannot read: " + line);
		}
	}

	void Frame () {
		if (!quit && Application.RunFrame ())
			Loaded ();
	}

	// A scene that loads runs its first frame before the screen shows it, as in Unity.
	void Loaded () {
		Console.WriteLine ("scene " + Application.loadedLevelName);
		Frame ();
	}

	void Wait (int frames) {
		for (int i = 0; i < frames; i++)
			Frame ();
	}

	// Moves the mouse over NAME, then presses the left button, a frame each; false when NAME is not on the screen.
	bool Press (string name) {
		GameObject target = GameObject.Find (name);
		Vector3 point = target == null ? new Vector3 (-1, -1, 0) : Camera.main.WorldToScreenPoint (target.transform.position);
		if (point.x < 0 || point.x > Screen.width || point.y < 0 || point.y > Screen.height) {
			Console.WriteLine (name + " is not on the screen");
			return false;
		}
		Input.mousePosition = point;
		Frame ();
		Input.SetMouseButton (true);
		Frame ();
		return true;
	}

	void Click (string name) {
		if (Press (name)) {
			Input.SetMouseButton (false);
			Frame ();
		}
	}

	// Presses on the middle card, drags by a share of the screen's width, lets go and waits for the slide.
	void Swipe (float share) {
		if (!Press ("Card3"))
			return;
		for (int i = 0; i < 10; i++) {
			Input.mousePosition += new Vector3 (share * Screen.width / 10, 0, 0);
			Frame ();
		}
		Input.SetMouseButton (false);
		Wait (40);
	}

	// The key is held for one frame only, not into the first frame of a scene that it loads.
	void Key (KeyCode key) {
		Input.SetKey (key, true);
		bool loaded = !quit && Application.RunFrame ();
		Input.SetKey (key, false);
		if (loaded)
			Loaded ();
	}

	void Show () {
		Console.WriteLine ("show " + Application.loadedLevelName + ", Border " + Number (GameObject.Find ("Border").transform.localScale.x));
		float right = 5f * Screen.width / Screen.height;
		foreach (SpriteRenderer sr in Object.FindObjectsOfType<SpriteRenderer> ()) {
			Vector3 p = sr.transform.position;
			if (sr.enabled && sr.sprite != null && Mathf.Abs (p.x) <= right && Mathf.Abs (p.y) <= 5)
				Console.WriteLine ("sprite " + sr.name + " " + sr.sprite.name + " " + Number (p.x) + " " + Number (p.y));
		}
		foreach (AudioSource source in Object.FindObjectsOfType<AudioSource> ())
			if (source.isPlaying)
				Console.WriteLine ("sound " + source.name + " " + source.clip.name);
	}

	static string Number (float f) {
		return f.ToString ("0.##", CultureInfo.InvariantCulture);
	}
}
