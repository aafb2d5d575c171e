/*
 * Main menu page: Start picks the background by language, enables one title_animal renderer for
 * every 20 stars saved in countStar and adds a SettingSctipt component; changelang reloads the
 * background and three menu buttons. Back and menu both call OpenSetting.
 */
using UnityEngine;

public class MainScript : PageScript {
	int countStar;
	// Use this for initialization
	void Start () {
		print (PlayerPrefs.GetString("Lang"));
		if(PlayerPrefs.GetString("Lang") != "en")
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_mainT");
		else
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_mainE");
		 countStar = PlayerPrefs.GetInt ("countStar");
		for(int i=1;i<=10 ;i++)
		{
			// i.ToString("00") gives names title_animal_0001 to title_animal_0010; countStar 45
			// enables 0001 and 0002, and 0003 needs 60.
			if(countStar >= i*20)
				GameObject.Find ("title_animal_00"+i.ToString("00")).renderer.enabled = true;
		}
		Debug.Log(countStar);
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
		if(PlayerPrefs.GetString("Lang") != "en")
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_mainT");
		else
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_mainE");
		btnScript bs = GameObject.Find("PlayGameE0").GetComponent<btnScript>();
		bs.reload ();
		bs = GameObject.Find("FlashCardS0").GetComponent<btnScript>();
		bs.reload ();
		bs = GameObject.Find("moreT1").GetComponent<btnScript>();
		bs.reload ();
		ss.changelang ();
	}
	
	public override void EscapeBtn ()
	{
		OpenSetting();
	}
	
	public override void MenuBtn ()
	{
		OpenSetting ();
	}
}
