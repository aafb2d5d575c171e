using UnityEngine;

/// <summary>
/// Music toggle; MusicOn is set on each button to say which state it selects.
/// </summary>
public class MusicScript : btnScript {
	public bool MusicOn;
	// Use this for initialization
	void Start () {
		base.Start ();
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
	}
	protected override void AfterFun ()
	{
		
		// Stores 1 for on and 2 for off, never 0, because 0 is read as unset and the splash page
		// would turn music back on.
		PlayerPrefs.SetInt ("MusicOn", MusicOn ? 1 : 2);
		
		if (PlayerPrefs.GetInt ("MusicOn") == 1)
						GameObject.Find ("GameMusic").audio.Play ();
				else
						GameObject.Find ("GameMusic").audio.Stop (); 
	}
}
