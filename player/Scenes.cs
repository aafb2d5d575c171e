// The scenes, which Unity's editor holds in the real game: each builder makes the objects that the
// scripts look up by name, with the values that the inspector would hold.
using UnityEngine;

public static class Scenes {
	public static void Register () {
		// Each name is the one passed to LoadLevel and read back from loadedLevelName. Registering
		// a name again replaces its builder, and loading a name that was never registered throws
		// KeyNotFoundException in RunFrame.
		Application.RegisterLevel ("Begining", Splash);
		Application.RegisterLevel ("Main", Home);
		Application.RegisterLevel ("FlashCard", Grid);
		Application.RegisterLevel ("BigFlashCard", BigCard);
		Application.RegisterLevel ("Game", Quiz);
		Application.RegisterLevel ("Result", Result);
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are offsets from the parent. With no
	/// parent they are world units: the camera shows y from -5 to 5 and, at 1920x1080, x from about
	/// -8.9 to 8.9.
	/// </summary>
	static GameObject Make (string name, float x, float y, Transform parent = null) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	/// <summary>
	/// A null path leaves the renderer without a sprite, and Show skips it until a script gives it
	/// one; any other path loads a blank sprite named after that path.
	/// </summary>
	static SpriteRenderer Picture (string name, float x, float y, string sprite, Transform parent = null) {
		SpriteRenderer sr = Make (name, x, y, parent).AddComponent<SpriteRenderer> ();
		if (sprite != null)
			sr.sprite = Resources.Load<Sprite> (sprite);
		return sr;
	}

	/// <summary>
	/// The fields are set after AddComponent, whose Awake runs at once, so Awake sees them unset.
	/// Start runs in a later RunFrame and sees the values set here.
	/// </summary>
	static T Button<T> (string name, float x, float y, string btnName, string sceneName = "") where T : btnScript, new () {
		GameObject go = Make (name, x, y);
		go.AddComponent<SpriteRenderer> ();
		T button = go.AddComponent<T> ();
		button.btn_name = btnName;
		button.SenceName = sceneName;
		button.webLink = "";
		button.lang = "";
		return button;
	}

	// Every scene has the Border that the page fits to the screen, and the page behind the rest.
	static T Page<T> (string last) where T : PageScript, new () {
		Make ("Border", 0, 0);
		GameObject page = Make ("Page", 0, 0);
		// At z 10 the page is behind everything made at z 0; when several colliders hold a point,
		// Raycast picks the one with the smallest z.
		page.transform.localPosition = new Vector3 (0, 0, 10);
		page.AddComponent<SpriteRenderer> ();
		T script = page.AddComponent<T> ();
		script.Last = last;
		return script;
	}

	static AudioSource Sound (string name, string clip) {
		AudioSource source = Make (name, 0, 0).AddComponent<AudioSource> ();
		if (clip != null)
			source.clip = Resources.Load<AudioClip> (clip);
		return source;
	}

	/// <summary>
	/// The shine is made before the star, so it comes first among the star's children and in
	/// FindObjectsOfType.
	/// </summary>
	static void Star (string name, float x, float y, Transform parent = null) {
		Transform star = Make (name, x, y, parent).transform;
		Picture ("shine", 0, 0, "Star/shine", star);
		Picture ("star", 0, 0, "Star/star", star);
	}

	static void Splash () {
		AudioSource music = Sound ("GameMusic", "music/bgm");
		music.loop = true;
		music.gameObject.AddComponent<BGmusicScript> ();
		Page<BeginingScript> ("").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("splash");
	}

	static void Home () {
		Page<MainScript> ("");
		for (int i = 1; i <= 10; i++) {
			// ToString("00") pads to two digits, so the names run from title_animal_0001 to
			// title_animal_0010, each loading the sprite of the same name. Their x runs from -6.75
			// to 6.75 in steps of 1.5, and all start hidden.
			string name = "title_animal_00" + i.ToString ("00");
			Picture (name, -6.75f + 1.5f * (i - 1), 3.5f, name).enabled = false;
		}
		Button<btnScript> ("PlayGameE0", -1.3f, -1.3f, "PlayGame", "Game");
		Button<btnScript> ("FlashCardS0", 3.5f, -1.3f, "FlashCard", "FlashCard");
		Button<btnScript> ("moreT1", 7, -4, "more").webLink = "http://localhost/";
	}

	static void Grid () {
		FlashCardPage page = Page<FlashCardPage> ("Main");
		Picture ("woodtitleE", 0, 4, null);
		for (int id = 1; id <= 12; id++) {
			// Four columns 3 units apart and three rows 2.5 units apart: card 6 is in column
			// (6-1)%4 = 1 and row (6-1)/4 = 1, at x -1.5 and y -0.5.
			GameObject card = Make ("animalcard" + id, -4.5f + 3 * ((id - 1) % 4), 2 - 2.5f * ((id - 1) / 4));
			card.AddComponent<SpriteRenderer> ();
			smallFlashCard thumb = card.AddComponent<smallFlashCard> ();
			thumb.id = id;
			thumb.fp = page;
		}
	}

	static VobtnScript Voice (string name, float x, float y, string langVo, AudioSource aso = null) {
		VobtnScript button = Button<VobtnScript> (name, x, y, "VO");
		// Without aso the button plays through its own AudioSource, as on the big card. The quiz
		// passes a separate CVO object, which the tests find by that name.
		button.aso = aso ?? button.gameObject.AddComponent<AudioSource> ();
		button.langVo = langVo;
		return button;
	}

	static void BigCard () {
		Page<BigFlashScript> ("FlashCard");
		Transform strip = Make ("MoveObject", 0, 0).transform;
		for (int i = 0; i <= 6; i++) {
			// Card0 to Card6 sit 8 units apart under MoveObject, with Card3 at x 0 in the middle,
			// so moving the strip 8 units brings a neighbour to the centre. Each card has a 6 by 5
			// collider, and Player's swipe presses through Card3.
			GameObject card = Make ("Card" + i, (i - 3) * 8, 0, strip);
			card.AddComponent<BoxCollider2D> ().size = new Vector2 (6, 5);
			Picture ("Img", 0, 1, null, card.transform);
			Picture ("E", 0, -1, null, card.transform);
			Picture ("tone", 0, -1.6f, null, card.transform);
			Picture ("C", 0, -2.2f, null, card.transform);
		}
		Voice ("CVO", -1.5f, -3.7f, "");
		// The English voice button is labelled in English whatever the language.
		Voice ("EVO", 1.5f, -3.7f, "E").lang = "E";
		Button<btnScript> ("backE0", -7.5f, 4, "back", "FlashCard");
	}

	static void Quiz () {
		GameScript page = Page<GameScript> ("Main");
		Picture ("word", 0, 3, null);
		for (int i = 0; i < 3; i++) {
			// The boxes green_box1 to green_box3 sit at x -4, 0 and 4, with MyID 0 to 2; the
			// cross, yellow_box and tick marks under each start hidden.
			GameBtnScript box = Button<GameBtnScript> ("green_box" + (i + 1), (i - 1) * 4, -2.5f, "green_box");
			box.lang = "N/A";
			box.MyID = i;
			box.gs = page;
			Picture ("Img", 0, 0, null, box.transform);
			foreach (string mark in new string[] { "cross", "yellow_box", "tick" })
				Picture (mark, 0, 0, "Game/" + mark, box.transform).enabled = false;
		}
		// Twelve stars at y 20, above the top edge at 5, with x from -7.7 to 7.7; the tests expect
		// a right pick to bring its round's star to y 0.
		for (int i = 1; i <= 12; i++)
			Star ("star" + i, -7.7f + 1.4f * (i - 1), 20);
		// The button is CVObtn and its sound lives on a separate CVO object, which is where the
		// tests read the clip.
		Voice ("CVObtn", 6, 3, "", Sound ("CVO", null));
		Sound ("RVO", "sound/right");
		Sound ("WVO", "sound/wrong");
	}

	static void Result () {
		Page<ResultScript> ("Main");
		Picture ("resultE", 0, 3, null);
		Transform group = Make ("StarGroup", 0, 0).transform;
		// (i - 1) % 6 gives six x positions from -3.75 to 3.75, so Star1 and Star7 share one; all
		// start at y 20, out of view.
		for (int i = 1; i <= 12; i++)
			Star ("Star" + i, -3.75f + 1.5f * ((i - 1) % 6), 20, group);
		Picture ("GetItem", 0, -0.5f, null).enabled = false;
		Picture ("Glow", 0, -0.5f, "Result/glow").enabled = false;
		// The main menu button starts with its picture hidden.
		Button<btnScript> ("mainmenuE0", 0, -3.5f, "mainmenu", "Main").GetComponent<SpriteRenderer> ().enabled = false;
		Sound ("RVO", "sound/right");
	}
}
