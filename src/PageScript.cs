/*
 * Abstract base for page scripts. Each frame it rescales the "Border" object for the screen's
 * aspect ratio and sends held Menu or Escape keys to subclass hooks. OpenSetting shows the page's
 * settings panel.
 */
using UnityEngine;

public abstract class PageScript : MonoBehaviour {

	public string Last;	
	public SettingSctipt ss;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	public void Update () 
	{
		float widthRatio = Screen.width / 1920f;
		float heightRatio = Screen.height / 1080f;
		// Example: at 1280x1024 the ratios are 0.667 and 0.948, so Border shrinks to 0.703. GetKey
		// is true on every frame a key is held, so the hooks fire repeatedly.
		if (widthRatio > heightRatio)
			GameObject.Find ("Border").transform.localScale = new Vector3(1f,1,1);
		else
			GameObject.Find ("Border").transform.localScale = new Vector3(widthRatio/heightRatio,widthRatio/heightRatio,1);
		if (Input.GetKey (KeyCode.Menu))
			MenuBtn();
		if (Input.GetKey (KeyCode.Escape))
			EscapeBtn();
	}

	public abstract void MenuBtn();
	public abstract void EscapeBtn();
	public abstract void changelang();

	/// <summary>
	/// Opens the setting.
	/// </summary>
	public void OpenSetting()
	{
		if (ss != null)
			ss.ShowIt ();
	}
}
