using UnityEngine;

public class langChangeScript : btnScript {
	public string LongLang;
	public string ShortLang;
	public PageScript ps;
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
		PlayerPrefs.SetString ("shortLang", ShortLang);
		PlayerPrefs.SetString ("Lang", LongLang);
		// Saves both language keys before asking the page to redraw, because the redraw reads them
		// back.
		ps.changelang ();
	}
}
