/*
 * Builds a settings overlay at runtime under the owning page. It contains a dark backdrop, a
 * board, and rows of language, dialect, music and sound buttons, plus resume and back buttons, all
 * btnScript variants. The page must call setPage and then setup. Buttons in each row share one
 * btnGroup array, so turning one on turns its siblings off. ShowIt flips the target state and
 * Update slides the board toward it, reporting isRun during the slide. changelang reloads every
 * sprite for the current shortLang.
 */
using UnityEngine;

public class SettingSctipt : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}



	/// <summary>
	/// Keeps Update idle until setup has created the objects it touches.
	/// </summary>
	bool isReady = false;
	/// <summary>
	/// isShow is the target state; isRun is true while the board is more than one unit from that
	/// target.
	/// </summary>
	public bool isShow = false;
	public bool isRun = false;

	PageScript ps;



	GameObject mainSetting;
	GameObject SettingPanel;
	GameObject alphar_dark;
	/// <summary>
	/// setup fills indices 0 and 1 of Musicbtn and Soundbtn; changelang reads only those two.
	/// </summary>
	GameObject[] Langbtn = new GameObject[3];
	GameObject[] dialectbtn = new GameObject[3];
	GameObject[] Musicbtn = new GameObject[3];
	GameObject[] Soundbtn = new GameObject[3];
	GameObject Resumebtn;
	GameObject Backbtn;


	public void setPage(PageScript ps)
	{
		this.ps = ps;
	}
	public void setup() 
	{
		// Parallel arrays: index 1 pairs short code "T" with the "tc" value stored under Lang.
		string[] shortlang = new string[] {"E","T","S"};
		string[] longlang = new string[] {"en","tc","sc"};
		Sprite btn_off_default = Resources.Load<Sprite>("Btn/settingNull");
		
		//基本添加
		mainSetting = new GameObject ("Setting");
		mainSetting.transform.parent = ps.gameObject.transform;
		// Sits at z -100, in front of the page.
		mainSetting.transform.position = new Vector3 (0,0,-100);
		alphar_dark = new GameObject ("alphar_dark");
		alphar_dark.transform.parent = mainSetting.transform;
		alphar_dark.transform.localPosition = new Vector3 (0, 0);
		// The backdrop's sortingOrder of 100 keeps it under the board (105) and the buttons (110).
		alphar_dark.transform.localScale = new Vector3 (3, 3, 3);
		SpriteRenderer sr = alphar_dark.AddComponent<SpriteRenderer>();
		sr.sprite = Resources.Load<Sprite> ("option/alphar_dark");
		sr.sortingOrder = 100;
		alphar_dark.AddComponent<BoxCollider2D>();

		SettingPanel = new GameObject ("SettingPanel");
		SettingPanel.transform.parent = mainSetting.gameObject.transform;
		// y -15 is the hidden position Update slides toward, so the board starts off-view.
		SettingPanel.transform.localPosition = new Vector3 (0, -15, -5);
		SettingPanel.transform.localScale = new Vector3 (1, 1, 1);
		sr = SettingPanel.AddComponent<SpriteRenderer>();
		sr.sprite =  Resources.Load<Sprite>("option/settingboard"+PlayerPrefs.GetString("shortLang"));
		sr.sortingOrder = 105;

		//語系添加

		float[] buttonX = new float[] {-0.5f, 0.8366186f, 2.061f};
		string[] names = new string[] {"E","T","S"};
		langChangeScript[] langBtns = new langChangeScript[3];
		for (int i = 0; i < 3; i++) {
			Langbtn [i] = new GameObject ("Lang" + names [i]);
			Langbtn [i].transform.parent = SettingPanel.transform;
			// Row heights: language 1.3, dialect 0.4, music -0.4, sound -1.3, resume and back
			// -2.5.
			Langbtn [i].transform.localPosition = new Vector3 (buttonX [i], 1.3f, -5f);
			Langbtn [i].transform.localScale = new Vector3 (1, 1, 1);
			sr = Langbtn [i].AddComponent<SpriteRenderer>();
			sr.sortingOrder = 110;
			langChangeScript lcs = langBtns[i] = Langbtn[i].AddComponent<langChangeScript>();
			lcs.LongLang = longlang[i];
			lcs.ShortLang = shortlang[i];
			lcs.ps = ps;
			lcs.btn_name = "Lang"+names[i];
			// "N/A" makes btnScript load sprites without a language suffix, e.g. "Btn/LangE0" for
			// off and "Btn/LangE1" for on.
			lcs.lang = "N/A";
			lcs.btn_off_default = btn_off_default;
			lcs.canOn = true;
			// Only the button whose code matches the stored Lang starts on.
			if(longlang[i] == PlayerPrefs.GetString("Lang")){
				lcs.isOn = true;
			}
			// A nonzero width makes btnScript size the collider to 1.15 by 0.75, adding one if
			// none exists.
			lcs.width = 1.15f;
			lcs.height = 0.75f;
			lcs.reload();
		}

		// Groups are assigned only after all three buttons exist, and every member holds the same
		// array.
		for (int i = 0; i < 3; i++) {
			langBtns[i].btnGroup = langBtns;
		}
		
		//開關音樂
		names = new string[] {"MusicOn","MusicOff"};
		MusicScript[] musicBtns = new MusicScript[2];
		for (int i = 0; i < 2; i++) {
			Musicbtn [i] = new GameObject (names [i]);
			Musicbtn [i].transform.parent = SettingPanel.transform;
			Musicbtn [i].transform.localPosition = new Vector3 (buttonX [i], -0.4f, -5f);
			Musicbtn [i].transform.localScale = new Vector3 (1, 1, 1);
			sr = Musicbtn [i].AddComponent<SpriteRenderer>();
			sr.sortingOrder = 110;

			musicBtns[i] = Musicbtn[i].AddComponent<MusicScript>();
			musicBtns[i].MusicOn = i == 0;
			musicBtns[i].btn_name = names[i];
			musicBtns[i].canOn = true;
			// A stored 1 marks the first button on and 2 the second; any other value, such as
			// unset 0, leaves both off.
			if(PlayerPrefs.GetInt ("MusicOn") == 1 && i == 0){
				musicBtns[i].isOn = true;
			}else if(PlayerPrefs.GetInt ("MusicOn") == 2 && i == 1){
				musicBtns[i].isOn = true;
			}
			musicBtns[i].reload();
		}
		for(int i = 0; i < 2; i ++){
			musicBtns[i].btnGroup = musicBtns;
		}
		SoundScript[] soundBtns = new SoundScript[2];
		string[] soundNames = new string[] {"SoundOn","SoundOff"};
		for (int i = 0; i < 2; i++) {
			Soundbtn [i] = new GameObject (soundNames [i]);
			Soundbtn [i].transform.parent = SettingPanel.transform;
			Soundbtn [i].transform.localPosition = new Vector3 (buttonX [i], -1.3f, -5f);
			Soundbtn [i].transform.localScale = new Vector3 (1, 1, 1);
			sr = Soundbtn [i].AddComponent<SpriteRenderer>();
			sr.sortingOrder = 110;
			
			soundBtns[i] = Soundbtn[i].AddComponent<SoundScript>();
			soundBtns[i].SoundOn = i == 0;
			soundBtns[i].btn_name = soundNames[i];
			soundBtns[i].canOn = true;
			// SoundScript writes back 1 or 2, so the pair stays consistent with this check.
			if(PlayerPrefs.GetInt ("SoundOn") == 1 && i == 0){
				soundBtns[i].isOn = true;
			}else if(PlayerPrefs.GetInt ("SoundOn") == 2 && i == 1){
				soundBtns[i].isOn = true;
			}
			
			soundBtns[i].reload();
		}
		for(int i = 0; i < 2; i ++){
			soundBtns[i].btnGroup = soundBtns;
		}

		names = new string[] {"C","P","Z"};
		DialectScript[] dialectBtns = new DialectScript[3];
		for (int i = 0; i < 3; i++) {
			dialectbtn [i] = new GameObject ("Dialect" + names [i]);
			dialectbtn [i].transform.parent = SettingPanel.transform;
			dialectbtn [i].transform.localPosition = new Vector3 (buttonX [i], 0.4f, -5f);
			dialectbtn [i].transform.localScale = new Vector3 (1, 1, 1);
			sr = dialectbtn [i].AddComponent<SpriteRenderer>();
			sr.sortingOrder = 110;
			// lang is not set here, so reload uses the current shortLang suffix, e.g.
			// "Btn/DialectCE0" when shortLang is "E".
			dialectBtns[i] = dialectbtn[i].AddComponent<DialectScript>();
			dialectBtns[i].ps = ps;
			dialectBtns[i].btn_name = "Dialect"+names[i];
			dialectBtns[i].canOn = true;
			dialectBtns[i].dialect = names[i];
			if(names[i] == PlayerPrefs.GetString("Dialect")){
				dialectBtns[i].isOn = true;
			}
			dialectBtns[i].reload();
		}
		
		
		for (int i = 0; i < 3; i++) {
			dialectBtns[i].btnGroup = dialectBtns;
		}
		

		//添加其他
		isReady = true;
		Resumebtn = new GameObject ("Resumebtn");
		Resumebtn.transform.parent = SettingPanel.transform;
		Resumebtn.transform.localPosition = new Vector3 (1.3f, -2.5f, -5f);
		Resumebtn.transform.localScale = new Vector3 (1, 1, 1);
		sr = Resumebtn.AddComponent<SpriteRenderer>();
		sr.sortingOrder = 110;
		SettingbtnScript resume = Resumebtn.AddComponent<SettingbtnScript>();
		resume.ps = ps;
		resume.btn_name = "Resume";
		resume.reload();

		Backbtn = new GameObject ("Backbtn");
		Backbtn.transform.parent = SettingPanel.transform;
		Backbtn.transform.localPosition = new Vector3 (-1.3f, -2.5f, -5f);
		Backbtn.transform.localScale = new Vector3 (1, 1, 1);
		sr = Backbtn.AddComponent<SpriteRenderer>();
		sr.sortingOrder = 110;
		btnScript back = Backbtn.AddComponent<btnScript>();
		// On a MainScript page, Back becomes Quit with "KillApps", which btnScript turns into
		// Application.Quit; elsewhere it loads the page's Last scene.
		if (ps is MainScript) {
						back.btn_name = "Quit";
						back.SenceName = "KillApps";
				} else {
						back.btn_name = "Back";
						back.SenceName = ps.Last;
				}
		back.reload();
		
	}

	/// <summary>
	/// Shows it.
	/// </summary>
	public void ShowIt()
	{
		// Toggling is refused mid-slide, so a held Escape cannot reverse the board halfway.
		if (!isRun) {
						isShow = !isShow;
				} else {
						print ("Is Run");
				}
	}

	// Update is called once per frame
	void Update () {
	 	if (!isReady)
				return;
		if (isShow) {
						alphar_dark.renderer.enabled = true;
						alphar_dark.collider2D.enabled = true;
						// Each frame covers 10% of the remaining distance. From y -15 the board is
						// within one unit after 26 frames (15 x 0.9^26 is about 0.97), and then
						// isRun clears.
						SettingPanel.transform.localPosition = Vector3.Lerp (SettingPanel.transform.localPosition, new Vector3 (0, 0, -5f), 0.1f);
						if (Vector3.Distance (SettingPanel.transform.localPosition, new Vector3 (0, 0, -5f)) < 1) {
								isRun = false;
						} else {
								isRun = true;
						}
				} else {
						// The backdrop's renderer and collider are turned off whenever the panel
						// is hidden or hiding.
						alphar_dark.renderer.enabled = false;
						alphar_dark.collider2D.enabled = false;
						SettingPanel.transform.localPosition = Vector3.Lerp (SettingPanel.transform.localPosition, new Vector3 (0, -15, -5f), 0.1f);
						if (Vector3.Distance (SettingPanel.transform.localPosition, new Vector3 (0, -15, -5f)) < 1) {
								isRun = false;
						} else {
								isRun = true;
						}
				}
		}

	/// <summary>
	/// GetComponent&lt;btnScript&gt; also finds the subclasses, so each button re-resolves its
	/// sprites under the new shortLang.
	/// </summary>
	public void changelang(){
		SpriteRenderer sr = SettingPanel.GetComponent<SpriteRenderer> ();
		sr.sprite = Resources.Load<Sprite> ("option/settingboard" + PlayerPrefs.GetString ("shortLang"));
		for (int i = 0; i < 3; i ++) {
			Langbtn[i].GetComponent<btnScript> ().reload ();
		}
		for (int i = 0; i < 2; i ++) {
			Musicbtn[i].GetComponent<btnScript> ().reload ();
		}
		for (int i = 0; i < 2; i ++) {
			Soundbtn[i].GetComponent<btnScript> ().reload ();
		}
		for (int i = 0; i < 3; i ++) {
			dialectbtn[i].GetComponent<btnScript> ().reload ();
		}
		Resumebtn.GetComponent<btnScript> ().reload ();
		Backbtn.GetComponent<btnScript> ().reload ();
	}
}
