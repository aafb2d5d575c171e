/*
 * Grid page of twelve small flash cards. Start clears PlayerPrefs key Card, picks the background
 * and title sprites by language and adds a SettingSctipt component; changelang reloads the same
 * sprites and calls changeLang on animalcard1 to animalcard12. GoToState stores the chosen id in
 * Card and loads BigFlashCard, whose Start reads it back.
 */
using UnityEngine;

public class FlashCardPage : PageScript {
	int state;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("Card", 0);
		print (PlayerPrefs.GetString("Lang"));
		if(PlayerPrefs.GetString("Lang") != "en")
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_gamebg_T");
		else
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_gamebg_E");
		(GameObject.Find ("woodtitleE").GetComponent<SpriteRenderer> ()).sprite = Resources.Load<Sprite> ("FlashCard/woodtitle" + PlayerPrefs.GetString ("shortLang"));
		ss = gameObject.AddComponent<SettingSctipt> ();
		ss.setPage(this);
		ss.setup ();
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
	}

	public override void changelang ()
	{
		print (PlayerPrefs.GetString("Lang"));
		if(PlayerPrefs.GetString("Lang") != "en")
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_gamebg_T");
		else
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_gamebg_E");
		(GameObject.Find ("woodtitleE").GetComponent<SpriteRenderer> ()).sprite = Resources.Load<Sprite> ("FlashCard/woodtitle" + PlayerPrefs.GetString ("shortLang"));
		ss.changelang ();
		for(int i=1 ; i<= 12;i++)
		{
			(GameObject.Find ("animalcard"+i)).GetComponent<smallFlashCard>().changeLang();
		}
	}
	
	/// <summary>
	/// While ss reports isShow or isRun, back calls ShowIt instead of leaving; otherwise it returns
	/// to Main.
	/// </summary>
	public override void EscapeBtn ()
	{
		if(ss.isShow || ss.isRun)
		{
			ss.ShowIt();
		}else
		Application.LoadLevel ("Main");
		
	}
	
	public override void MenuBtn ()
	{
		OpenSetting();
	}
	public void GoToState(int gotoID)
	{
		PlayerPrefs.SetInt ("Card", gotoID);
		Application.LoadLevel ("BigFlashCard");
	}
}
