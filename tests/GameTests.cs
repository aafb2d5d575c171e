using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in is static: one test at a time, each from a fresh start.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Collects everything printed since the constructor; Do returns only the part its own commands
	/// added.
	/// </summary>
	StringWriter screen = new StringWriter ();
	Player player;

	public GameTests () {
		// Output goes to the writer before the Player exists, so nothing the game prints reaches
		// the real console.
		Console.SetOut (screen);
		player = new Player ();
	}

	// Runs the commands and returns what they printed.
	string Do (params string[] lines) {
		// The builder's length before the commands marks where their output starts: if 120
		// characters were printed earlier, the result is the text from index 120 on.
		int from = screen.GetStringBuilder ().Length;
		foreach (string line in lines)
			player.Do (line);
		return screen.ToString ().Substring (from);
	}

	/// <summary>
	/// Reads the sprite's name, which for a loaded sprite is its Resources path; a missing object
	/// or a renderer without a sprite throws.
	/// </summary>
	static string Sprite (string name) {
		return GameObject.Find (name).GetComponent<SpriteRenderer> ().sprite.name;
	}

	static string Part (string parent, string child) {
		return GameObject.Find (parent).transform.FindChild (child).GetComponent<SpriteRenderer> ().sprite.name;
	}

	static bool Shown (string parent, string child) {
		return GameObject.Find (parent).transform.FindChild (child).renderer.enabled;
	}

	static bool Playing (string name) {
		return GameObject.Find (name).audio.isPlaying;
	}

	static float Y (string name) {
		return GameObject.Find (name).transform.localPosition.y;
	}

	void OpenSettings () {
		// The Menu key opens settings, and the 40 frames let the panel arrive before the next
		// click.
		Do ("key Menu", "wait 40");
	}

	void OpenCard (int id) {
		// 200 frames pass the splash, then the grid opens and card ID opens the big card; 5 more
		// frames run before the test checks anything.
		Do ("wait 200", "click FlashCardS0", "click animalcard" + id, "wait 5");
	}

	// The quiz's current animal, from its word.
	static int Asked () {
		// The word's sprite name ends in the animal's number after its last '/', so a name ending
		// in /7 gives 7.
		return int.Parse (Sprite ("word").Substring (Sprite ("word").LastIndexOf ('/') + 1));
	}

	static int Box (bool right) {
		// Returns the first box whose picture matches the asked animal when right is true, or the
		// first that does not when false; with no such box the search reaches green_box4, which
		// does not exist, and throws.
		for (int i = 1; ; i++)
			if ((Part ("green_box" + i, "Img") == "Animal_item/" + Asked ()) == right)
				return i;
	}

	/// <summary>
	/// MusicOn and SoundOn use 1 for on and 2 for off, as the switch tests check.
	/// </summary>
	static void AssertChoices (string lang, string shortLang, string dialect, int musicOn, int soundOn) {
		Assert.Equal (lang, PlayerPrefs.GetString ("Lang"));
		Assert.Equal (shortLang, PlayerPrefs.GetString ("shortLang"));
		Assert.Equal (dialect, PlayerPrefs.GetString ("Dialect"));
		Assert.Equal (musicOn, PlayerPrefs.GetInt ("MusicOn"));
		Assert.Equal (soundOn, PlayerPrefs.GetInt ("SoundOn"));
	}

	[Fact]
	public void Splash_sets_first_choices_starts_the_music_and_opens_home_after_three_seconds () {
		// At 60 frames a second, 170 frames are under three seconds and 190 are past it, so Main
		// must load between the two waits.
		Assert.DoesNotContain ("scene Main", Do ("wait 170"));
		AssertChoices ("tc", "T", "C", 1, 1);
		Assert.True (Playing ("GameMusic"));
		Assert.Contains ("scene Main", Do ("wait 20"));
	}

	[Fact]
	public void Splash_keeps_the_choices_already_made () {
		PlayerPrefs.SetString ("Lang", "en");
		PlayerPrefs.SetString ("shortLang", "E");
		PlayerPrefs.SetString ("Dialect", "Z");
		PlayerPrefs.SetInt ("MusicOn", 2);
		PlayerPrefs.SetInt ("SoundOn", 2);
		Do ("wait 10");
		AssertChoices ("en", "E", "Z", 2, 2);
		// A MusicOn of 2 means off, so the music does not start.
		Assert.False (Playing ("GameMusic"));
	}

	[Fact]
	public void Home_shows_the_background_by_language_and_its_buttons_lead_on () {
		PlayerPrefs.SetString ("Lang", "en");
		PlayerPrefs.SetString ("shortLang", "E");
		Do ("wait 200");
		Assert.Equal ("animal101_mainE", Sprite ("Page"));
		Assert.Equal ("Btn/PlayGameE0", Sprite ("PlayGameE0"));
		// The address printed is moreT1's webLink, which OpenURL writes out.
		Assert.Contains ("open http://localhost/", Do ("click moreT1"));
		Assert.Contains ("scene FlashCard", Do ("click FlashCardS0"));
		Do ("key Escape");
		Assert.Contains ("scene Game", Do ("click PlayGameE0"));
	}

	/// <summary>
	/// 19 stars unlock no title and 20 unlock the first, the boundary of one title for every 20
	/// stars.
	/// </summary>
	[Theory]
	[InlineData (19, 0)]
	[InlineData (20, 1)]
	public void Home_unlocks_one_title_for_every_20_stars (int stars, int titles) {
		PlayerPrefs.SetInt ("countStar", stars);
		Do ("wait 200");
		for (int i = 1; i <= 10; i++)
			Assert.Equal (i <= titles, GameObject.Find ("title_animal_00" + i.ToString ("00")).renderer.enabled);
	}

	[Fact]
	public void Settings_panel_slides_in_and_out_and_goes_back_to_the_last_page () {
		Do ("wait 200", "click FlashCardS0");
		OpenSettings ();
		// A value from -1 to 0 means the panel has reached the centre; below -14 it is far under
		// the bottom edge at -5.
		Assert.InRange (Y ("SettingPanel"), -1, 0);
		Do ("click Resumebtn", "wait 40");
		Assert.True (Y ("SettingPanel") < -14);
		OpenSettings ();
		Do ("key Escape", "wait 40");
		Assert.True (Y ("SettingPanel") < -14);
		// With settings closed, Escape leaves the grid for Main.
		Assert.Contains ("scene Main", Do ("key Escape"));
		Do ("click FlashCardS0");
		OpenSettings ();
		Assert.Contains ("scene Main", Do ("click Backbtn"));
	}

	[Fact]
	public void Quit_on_the_home_page_settings_quits () {
		Do ("wait 200", "key Escape", "wait 40");
		Assert.Equal ("Btn/QuitT0", Sprite ("Backbtn"));
		Do ("click Backbtn");
		Assert.True (player.quit);
	}

	[Fact]
	public void The_settings_dimmer_keeps_a_page_button_under_it_from_reacting () {
		Do ("wait 200");
		OpenSettings ();
		// A click that reached PlayGameE0 would print scene Game; here nothing with scene is
		// printed.
		Assert.DoesNotContain ("scene", Do ("click PlayGameE0"));
	}

	[Fact]
	public void Language_choice_is_saved_stays_on_alone_and_redraws_the_page () {
		Do ("wait 200", "click FlashCardS0");
		OpenSettings ();
		Do ("click LangE", "click Resumebtn", "wait 40");
		Assert.Equal ("en", PlayerPrefs.GetString ("Lang"));
		Assert.Equal ("E", PlayerPrefs.GetString ("shortLang"));
		Assert.Equal ("Btn/LangE1", Sprite ("LangE"));
		Assert.Equal ("Btn/LangT0", Sprite ("LangT"));
		Assert.Equal ("Btn/LangS0", Sprite ("LangS"));
		Assert.Equal ("animal101_gamebg_E", Sprite ("Page"));
		Assert.Equal ("FlashCard/woodtitleE", Sprite ("woodtitleE"));
		Assert.Equal ("FlashCard/small/E/12", Sprite ("animalcard12"));
		Assert.Equal ("option/settingboardE", Sprite ("SettingPanel"));
		Assert.Equal ("Btn/ResumeE0", Sprite ("Resumebtn"));
	}

	[Fact]
	public void Dialect_choice_is_saved_and_redraws_the_tone_and_the_voice () {
		OpenCard (5);
		OpenSettings ();
		Do ("click DialectP", "click Resumebtn", "wait 40", "click CVO");
		Assert.Equal ("P", PlayerPrefs.GetString ("Dialect"));
		Assert.Equal ("word/P/5", Part ("Card3", "tone"));
		Assert.Equal ("sound/P/5", GameObject.Find ("CVO").audio.clip.name);
		Assert.True (Playing ("CVO"));
	}

	[Fact]
	public void Music_switch_is_saved_and_the_music_plays_on_across_pages () {
		Do ("wait 200");
		OpenSettings ();
		Do ("click MusicOff");
		Assert.Equal (2, PlayerPrefs.GetInt ("MusicOn"));
		Assert.False (Playing ("GameMusic"));
		Do ("click MusicOn");
		Assert.Equal (1, PlayerPrefs.GetInt ("MusicOn"));
		Do ("click Resumebtn", "wait 40", "click FlashCardS0", "wait 100");
		Assert.True (Playing ("GameMusic"));
	}

	[Fact]
	public void Sound_switch_is_saved_and_silences_the_quiz () {
		Do ("wait 200");
		OpenSettings ();
		Do ("click SoundOff", "click Resumebtn", "wait 40");
		Assert.Equal (2, PlayerPrefs.GetInt ("SoundOn"));
		Do ("click PlayGameE0");
		Assert.False (Playing ("CVO"));
		Do ("click green_box" + Box (true));
		Assert.False (Playing ("RVO"));
	}

	[Fact]
	public void Settings_sound_buttons_show_the_sound_sprites () {
		Do ("wait 200");
		Assert.Equal ("Btn/SoundOnT1", Sprite ("SoundOn"));
		Assert.Equal ("Btn/SoundOffT0", Sprite ("SoundOff"));
	}

	[Fact]
	public void Grid_shows_twelve_cards_in_the_language_and_opens_the_chosen_one () {
		Do ("wait 200", "click FlashCardS0");
		for (int i = 1; i <= 12; i++)
			Assert.Equal ("FlashCard/small/T/" + i, Sprite ("animalcard" + i));
		Assert.Contains ("scene BigFlashCard", Do ("click animalcard7"));
		Assert.Equal ("Animal_item/7", Part ("Card3", "Img"));
	}

	[Fact]
	public void Big_card_shows_three_neighbours_each_side_and_a_swipe_moves_one_card () {
		// Card i shows animal 5 - 3 + i, so Card0 to Card6 show 2 to 8 around the chosen 5.
		OpenCard (5);
		for (int i = 0; i <= 6; i++)
			Assert.Equal ("Animal_item/" + (i + 2), Part ("Card" + i, "Img"));
		// A swipe of -0.45 drags 0.45 x 1920 = 864 pixels left. At 1080 pixels for 10 world units
		// that is 8 units, the spacing of one card, so card 6 comes to the middle.
		Do ("swipe -0.45");
		Assert.Equal ("Animal_item/6", Part ("Card3", "Img"));
		Assert.Equal (6, PlayerPrefs.GetInt ("Card"));
		Do ("swipe 0.45");
		Assert.Equal ("Animal_item/5", Part ("Card3", "Img"));
		Assert.Contains ("scene FlashCard", Do ("key Escape"));
	}

	[Fact]
	public void A_short_drag_snaps_back_and_a_long_one_moves_two_cards () {
		OpenCard (5);
		// A swipe of 0.2 drags 384 pixels, about 3.6 units, which is under half a card, so the
		// strip returns to 0. A swipe of -0.8 drags about 14.2 units, enough for two cards.
		Do ("swipe 0.2");
		Assert.Equal ("Animal_item/5", Part ("Card3", "Img"));
		Assert.Equal (0, GameObject.Find ("MoveObject").transform.localPosition.x);
		Do ("swipe -0.8");
		Assert.Equal ("Animal_item/7", Part ("Card3", "Img"));
	}

	/// <summary>
	/// From 12, one card left wraps to 1; from 1, two cards right go back through 12 to 11.
	/// </summary>
	[Theory]
	[InlineData (12, "-0.45", 1)]
	[InlineData (1, "0.8", 11)]
	public void Card_ids_wrap_both_ways (int from, string swipe, int to) {
		OpenCard (from);
		Do ("swipe " + swipe);
		Assert.Equal ("Animal_item/" + to, Part ("Card3", "Img"));
		Assert.Equal (to, PlayerPrefs.GetInt ("Card"));
	}

	// One finger at a screen point through the phases, a frame each, moving by share of the width on each Moved.
	void Touching (Vector2 at, float share, params TouchPhase[] phases) {
		foreach (TouchPhase phase in phases) {
			if (phase == TouchPhase.Moved)
				at.x += share * Screen.width;
			Input.touches = new Touch[] { new Touch { position = at, phase = phase } };
			Do ("wait 1");
		}
		Input.touches = new Touch[0];
		Do ("wait 40");
	}

	[Fact]
	public void A_touch_swipe_moves_the_card_and_a_later_tap_off_the_cards_does_not () {
		OpenCard (5);
		// Two Moved phases of -0.225 add up to the same -0.45 as a one-card mouse swipe.
		Input.mousePresent = false;
		Touching (Camera.main.WorldToScreenPoint (GameObject.Find ("Card3").transform.position), -0.225f, TouchPhase.Began, TouchPhase.Moved, TouchPhase.Moved, TouchPhase.Ended);
		Assert.Equal ("Animal_item/6", Part ("Card3", "Img"));
		// Screen point (10, 10) is near the bottom-left corner, outside every card's collider.
		Touching (new Vector2 (10, 10), 0, TouchPhase.Began, TouchPhase.Ended);
		Assert.Equal ("Animal_item/6", Part ("Card3", "Img"));
	}

	[Fact]
	public void English_voice_button_keeps_its_own_language () {
		OpenCard (5);
		Assert.Equal ("Btn/VOT0", Sprite ("CVO"));
		Assert.Equal ("Btn/VOE0", Sprite ("EVO"));
	}

	[Fact]
	public void Voice_buttons_say_the_current_card_in_the_dialect_or_in_English () {
		OpenCard (5);
		// After the swipe card 6 is current, so show should list both voices playing its clip.
		string shown = Do ("swipe -0.45", "click CVO", "click EVO", "show");
		Assert.Contains ("sound CVO sound/C/6", shown);
		Assert.Contains ("sound EVO sound/E/6", shown);
	}

	[Fact]
	public void Quiz_asks_twelve_animals_once_each_and_stars_every_right_pick () {
		Do ("wait 200", "click PlayGameE0");
		List<int> asked = new List<int> ();
		for (int round = 1; round <= 12; round++) {
			Assert.DoesNotContain (Asked (), asked);
			asked.Add (Asked ());
			Assert.Equal ("sound/C/" + Asked (), GameObject.Find ("CVO").audio.clip.name);
			Assert.True (Playing ("CVO"));
			int right = Box (true);
			Do ("click green_box" + right);
			Assert.True (Shown ("green_box" + right, "tick"));
			// A right pick brings this round's star down from 20 to 0.
			Assert.Equal (0, Y ("star" + round));
			Assert.True (Playing ("RVO"));
			// Only the twelfth pick's 60 frames should lead to the Result scene.
			string output = Do ("wait 60");
			Assert.Equal (round == 12, output.Contains ("scene Result"));
		}
		Assert.Equal (12, PlayerPrefs.GetInt ("WinNo"));
	}

	[Fact]
	public void A_wrong_quiz_pick_is_crossed_and_the_right_box_ticked () {
		Do ("wait 200", "click PlayGameE0");
		int right = Box (true), wrong = Box (false);
		Do ("click green_box" + wrong);
		Assert.True (Shown ("green_box" + wrong, "cross"));
		Assert.True (Shown ("green_box" + right, "tick"));
		Assert.False (Shown ("green_box" + wrong, "tick"));
		// A wrong pick leaves the first star out of view at 20.
		Assert.Equal (20, Y ("star1"));
		Assert.True (Playing ("WVO"));
	}

	[Fact]
	public void Result_reveals_the_stars_one_by_one_adds_them_up_and_gives_a_collectible () {
		PlayerPrefs.SetInt ("countStar", 38);
		Do ("wait 200", "click PlayGameE0");
		for (int round = 1; round <= 12; round++)
			Do ("click green_box" + Box (round <= 3), "wait 60");
		Assert.Equal (41, PlayerPrefs.GetInt ("countStar"));
		// The stars come down one at a time: Star1 is at 0.5 while Star2 waits at 20 until 30 more
		// frames have run.
		Assert.Equal (0.5f, Y ("Star1"));
		Assert.Equal (20, Y ("Star2"));
		Do ("wait 30");
		Assert.Equal (0.5f, Y ("Star2"));
		Assert.Equal (20, Y ("Star3"));
		Do ("wait 60");
		Assert.True (GameObject.Find ("GetItem").renderer.enabled);
		Assert.Equal ("Animal_item/2", Sprite ("GetItem"));
		Assert.Equal ("Result/gotAnimalT", Sprite ("resultE"));
		Assert.Contains ("scene Main", Do ("click mainmenuE0"));
	}

	[Fact]
	public void A_screen_taller_than_16_9_shrinks_the_border () {
		// 1440 by 1080 is 4:3, and (4/3) / (16/9) = 0.75; the border's x scale goes back to 1 at
		// 16:9.
		Do ("screen 1440 1080", "wait 1");
		Assert.Equal (0.75f, GameObject.Find ("Border").transform.localScale.x);
		Do ("screen 1920 1080", "wait 1");
		Assert.Equal (1, GameObject.Find ("Border").transform.localScale.x);
	}
}
