/*
 * Drives the end-of-round screen. Start picks language sprites, builds the settings panel and
 * checks whether the round's stars cross a collectible threshold before adding them to the stored
 * total. Update then reveals one star at a time, up to WinNo. After the last star it shows the
 * menu button and, if a collectible was earned, the item with a rotating glow. changelang reloads
 * every language-dependent sprite, including the one chosen by toyShown. Escape closes the panel
 * or returns to the "Main" scene.
 */
using UnityEngine;

public class ResultScript : PageScript {

	/// <summary>
	/// Counts Update frames, not seconds, spent on the current star.
	/// </summary>
	private float countTime = 0;
	/// <summary>
	/// 1-based index of the star being animated; once it exceeds WinNo the reveal ends.
	/// </summary>
	private int nowStar = 1;
	private int toyId;
	private bool hasToy = false;
	private bool toyShown = false;

	// Use this for initialization
	void Start () {
		print (PlayerPrefs.GetString ("Lang"));
		// Any stored Lang other than "en", including an unset empty value, selects the first
		// background.
		if (PlayerPrefs.GetString ("Lang") != "en")
			((SpriteRenderer)gameObject.renderer).sprite =  Resources.Load<Sprite> ("animal101_gamebg_T");
		else
			((SpriteRenderer)gameObject.renderer).sprite =  Resources.Load<Sprite> ("animal101_gamebg_E");
		((SpriteRenderer)GameObject.Find ("resultE").renderer).sprite = Resources.Load<Sprite> ("Result/result"+PlayerPrefs.GetString ("shortLang"));
		// setPage must come before setup, because setup parents the panel under the page and reads
		// its Last scene.
		ss = gameObject.AddComponent<SettingSctipt>();
		ss.setPage (this);
		ss.setup ();
		//各種聲音添加
		if (PlayerPrefs.GetInt ("WinNo") > 0 && PlayerPrefs.GetInt ("SoundOn") == 1){
			GameObject.Find ("RVO").audio.Play ();
		}

		//寶物特殊條件添加
		for (int i = 1; i <= 12; i ++ ) {
			// Awards a collectible when this round's stars cross a multiple of 20; with countStar
			// 38 and WinNo 3, the 40 boundary is crossed and toyId becomes 2. If several
			// boundaries are crossed, the highest wins.
			if (PlayerPrefs.GetInt ("countStar") < i*20 && PlayerPrefs.GetInt ("countStar") + PlayerPrefs.GetInt ("WinNo") >= i*20) {
				hasToy = true;
				toyId = i;
			}
		}
		//寶物特殊條件結束

		PlayerPrefs.SetInt ("countStar",PlayerPrefs.GetInt ("countStar")+PlayerPrefs.GetInt ("WinNo"));
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
		if(PlayerPrefs.GetInt("WinNo") >= nowStar)
		{
			// Stars 1 to 6 move to the upper row (y 0.5) and later stars to the lower row (y
			// -0.7); x and z are kept.
			GameObject.Find ("Star"+nowStar).transform.localPosition = new Vector3(GameObject.Find ("Star"+nowStar).transform.localPosition.x,nowStar<=6?0.5f:-0.7f,GameObject.Find ("Star"+nowStar).transform.localPosition.z);
			GameObject.Find ("Star"+nowStar).transform.GetChild (0).Rotate(Vector3.forward*40f);
			GameObject.Find ("Star"+nowStar).transform.GetChild (1).Rotate(Vector3.forward*40f);
			countTime ++;
			// Each star spins for 27 frames before the next one starts, so the timing depends on
			// frame rate.
			if(countTime > 26)
			{
				nowStar ++;
				countTime = 0;
				// The sound plays only when another star is about to be revealed.
				if(PlayerPrefs.GetInt("WinNo") >= nowStar && PlayerPrefs.GetInt ("SoundOn") == 1)
					GameObject.Find ("RVO").audio.Play ();
				// After the last star's frames end, the result sprite and item sprite are swapped.
				// toyShown lets changelang reload the matching sprite.
				if(PlayerPrefs.GetInt("WinNo") < nowStar && hasToy){
					GameObject.Find ("resultE").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Result/gotAnimal"+PlayerPrefs.GetString ("shortLang"));
					GameObject.Find ("GetItem").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Animal_item/"+toyId);
					toyShown = true;
				}
			}
		}
		else
		{
			// With WinNo 0 this branch runs from the first frame. It then repeats every frame.
			GameObject.Find ("mainmenuE0").renderer.enabled = true;
			if(hasToy)
			{
				// Moves the star group far out of view so that the item and glow stand alone.
				GameObject.Find ("StarGroup").transform.localPosition = new Vector3(100,100,-2000);
				GameObject.Find ("GetItem").renderer.enabled = true;
				GameObject.Find ("Glow").renderer.enabled = true;
				GameObject.Find ("Glow").transform.Rotate (Vector3.forward*0.5f);
			}
		}
	}

	public override void changelang(){
		print (PlayerPrefs.GetString ("Lang"));
		if (PlayerPrefs.GetString ("Lang") != "en") {
						((SpriteRenderer)gameObject.renderer).sprite = Resources.Load<Sprite> ("animal101_gamebg_T");
				} else {
						((SpriteRenderer)gameObject.renderer).sprite = Resources.Load<Sprite> ("animal101_gamebg_E");
				}
		if (!toyShown) {
				((SpriteRenderer)GameObject.Find ("resultE").renderer).sprite = Resources.Load<Sprite> ("Result/result" + PlayerPrefs.GetString ("shortLang"));
				ss.changelang ();
		} else {
				((SpriteRenderer)GameObject.Find ("resultE").renderer).sprite = Resources.Load<Sprite> ("Result/gotAnimal" + PlayerPrefs.GetString ("shortLang"));
				ss.changelang ();
		}
		GameObject.Find ("mainmenuE0").GetComponent<btnScript> ().reload ();
		ss.changelang ();
	}

	public override void EscapeBtn()
	{
		// While the panel is shown or still sliding, Escape toggles it instead of leaving; ShowIt
		// ignores the call during a slide.
		if (ss.isShow || ss.isRun)
			ss.ShowIt ();
		else
			Application.LoadLevel ("Main");
	}

	public override void MenuBtn()
	{
		OpenSetting ();
	}
}
