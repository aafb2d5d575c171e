using UnityEngine;

public class SoundScript : btnScript {
	public bool SoundOn;

	// Use this for initialization
	void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
	}
	
	protected override void AfterFun()
	{
		// Stored as 1 for on and 2 for off, the same codes that SettingSctipt reads.
		PlayerPrefs.SetInt ("SoundOn",(SoundOn?1:2));
	}
}
