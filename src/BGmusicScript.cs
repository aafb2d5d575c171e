using UnityEngine;

public class BGmusicScript : MonoBehaviour {

	// Use this for initialization


	void Awake ()
	{
		// Keeps the music object alive across scene loads so the track plays on without
		// restarting.
		DontDestroyOnLoad (gameObject);
	}
	void Start () {
		// MusicOn is 1 for on and 2 for off; 0 means never set and is defaulted elsewhere.
		if(PlayerPrefs.GetInt("MusicOn") == 1)
			audio.Play ();
		else
			audio.Stop ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
