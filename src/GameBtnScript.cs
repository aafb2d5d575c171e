using UnityEngine;

/// <summary>
/// An answer box button; MyID is the box index from 0 to 2 passed to AnsQ.
/// </summary>
public class GameBtnScript : btnScript {
	public int MyID;

	public GameScript gs;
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
		gs.AnsQ (MyID);
	}
}
