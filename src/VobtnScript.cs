using UnityEngine;

public class VobtnScript : btnScript {

	public AudioSource aso;
	public int id;
	public string langVo;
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
		// With an empty langVo, the clip already assigned plays; otherwise the clip is chosen by
		// language folder and the saved "Card" number.
		if (langVo != string.Empty) {
			aso.clip = Resources.Load<AudioClip> ("sound/"+langVo+"/"+PlayerPrefs.GetInt ("Card"));
		} 
		// Does not restart a clip that is already playing, so repeated presses do not cut it off.
		if (!aso.isPlaying) {
						aso.Play ();
				}
	}
}
