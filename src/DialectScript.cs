using UnityEngine;

/// <summary>
/// A button that saves its dialect code, then has the page redraw its text and voice.
/// </summary>
public class DialectScript : btnScript {
	public string dialect;
	public PageScript ps;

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
		// The pref must be saved before changelang, because changelang reads Dialect back.
		PlayerPrefs.SetString ("Dialect", dialect);
		ps.changelang ();
	}
}
