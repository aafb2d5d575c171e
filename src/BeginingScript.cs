/*
 * Splash page: Start fills any unset PlayerPrefs keys with defaults (language, short language,
 * dialect, music and sound on), and Update loads the Main scene once more than three seconds of
 * frame time have passed.
 */
using UnityEngine;

public class BeginingScript : PageScript {
	float Timer;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetString("Lang") == string.Empty || PlayerPrefs.GetString("Lang") == null)
		{
			PlayerPrefs.SetString("Lang","tc");

		}
		if(PlayerPrefs.GetString("shortLang") == string.Empty)
		{
			PlayerPrefs.SetString("shortLang","T");
			
		}
		if(PlayerPrefs.GetString("Dialect") == string.Empty)
		{
			PlayerPrefs.SetString("Dialect","C");
			
		}

		// A missing int key reads 0, while 1 and 2 mean on and off, so 0 marks a first run.
		if(PlayerPrefs.GetInt("MusicOn") == 0)
		{
			PlayerPrefs.SetInt("MusicOn",1);
			if(GameObject.Find("GameMusic").audio != null)
					GameObject.Find("GameMusic").audio.Play();

		}
		if(PlayerPrefs.GetInt("SoundOn") == 0)
			PlayerPrefs.SetInt("SoundOn",1);
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
		Timer += Time.deltaTime;
		if(Timer > 3)
			Application.LoadLevel ("Main");
	
	}

	public override void changelang ()
	{
		
	}
	
	public override void EscapeBtn ()
	{
		
	}
	
	public override void MenuBtn ()
	{
		
	}
}
