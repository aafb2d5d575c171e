using UnityEngine;

public class SettingbtnScript : btnScript {

	public PageScript ps;
	// Use this for initialization
	void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
	}

	/// <summary>
	/// The Resume button toggles the panel through the page; since it is on the panel itself,
	/// pressing it hides the panel.
	/// </summary>
	protected override void AfterFun()
	{
		ps.OpenSetting ();		
	}
}
