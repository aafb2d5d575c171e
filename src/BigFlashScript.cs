/*
 * Full-screen flash-card carousel over animal ids 1 to 12, centred on the id kept in PlayerPrefs
 * key Card. Start sets the background, adds a SettingSctipt component and fills slots Card0 to
 * Card6 through Reflash. Update follows a horizontal mouse or touch drag that starts on a card,
 * moving MoveObject with it. On release, the share of screen width dragged picks a shift of zero,
 * one or two cards and sets locked. While locked, input is ignored and MoveObject eases to the
 * target, then snaps back to 0 while Reflash redraws the slots for the new id.
 */
using UnityEngine;

public class BigFlashScript : PageScript {
	/// <summary>
	/// Centre animal id; 1 to 12 once Update has remapped 0 and -1.
	/// </summary>
	int id;
	/// <summary>
	/// True from release until the ease finishes; all drag input is skipped meanwhile.
	/// </summary>
	bool locked;
	/// <summary>
	/// Chosen step: 1 or 2 for a rightward drag (earlier ids), -1 or -2 for leftward, 0 to return
	/// without a change.
	/// </summary>
	int toDic;
	Vector3 v3;
	/// <summary>
	/// Signed drag distance so far, as a fraction of screen width.
	/// </summary>
	float moveedPer;
	bool moveIt;
	// Use this for initialization
	void Start () {
		print(PlayerPrefs.GetString("Lang"));
		if(PlayerPrefs.GetString("Lang") != "en")
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_gamebg_T");
		else
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_gamebg_E");
		id = PlayerPrefs.GetInt ("Card");
		ss = gameObject.AddComponent<SettingSctipt> ();
		if(ss != null)
		{
			ss.setPage(this);
			ss.setup();
		}
		Reflash ();
		VobtnScript vs = GameObject.Find ("CVO").GetComponent<VobtnScript> ();
		vs.langVo  = PlayerPrefs.GetString("Dialect");
	
	}
	void Reflash()
	{
		Debug.Log(PlayerPrefs.GetString ("Dialect"));
		for(int i=0;i<=6;i++)
		{
			GameObject obj = GameObject.Find("Card"+i.ToString ());
			// Slot i shows id - 3 + i wrapped into 1 to 12, so slot 3 is the centre card. Example:
			// id 2 gives slot 0 the value -1, which becomes 11; id 11 gives slot 6 the value 14,
			// which becomes 2.
			int serial = (((id - 3 + i <= 0)?(id - 3 + i +12):((id - 3 + i <= 12)?(id - 3 + i):id  - 3 + i - 12)));
			((obj.transform.FindChild("Img")).GetComponent<SpriteRenderer> ()).sprite = Resources.Load<Sprite> ("Animal_item/" +serial);
			((obj.transform.FindChild("E")).GetComponent<SpriteRenderer> ()).sprite = Resources.Load<Sprite> ("word/E/" +serial);
			((obj.transform.FindChild("tone")).GetComponent<SpriteRenderer> ()).sprite = Resources.Load<Sprite> ("word/"+PlayerPrefs.GetString ("Dialect") + "/" +serial);
			((obj.transform.FindChild("C")).GetComponent<SpriteRenderer> ()).sprite = Resources.Load<Sprite> ("word/"+((PlayerPrefs.GetString ("shortLang") == "S")?"S":"T") + "/" +serial);
		}
	}
	
	

	
	// Update is called once per frame
	void Update () {
		base.Update ();
		if(!locked)
		{
		if(Input.mousePresent)
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
				if(moveIt)
				{
					// MoveObject moves 18 world units per full screen width dragged, and the same
					// fraction is summed into moveedPer: dragging half the screen moves 9 units
					// and adds 0.5.
					GameObject.Find("MoveObject").transform.Translate((Input.mousePosition.x-v3.x) /Screen.width*18f,0,0);
					moveedPer += (Input.mousePosition.x-v3.x) /Screen.width;
					v3 = Input.mousePosition;
				}
				if(hit.collider != null && hit.collider.name.IndexOf("Card") >-1 && Input.GetMouseButtonDown(0))
				{
					moveIt = true;
					v3 = Input.mousePosition;
					moveedPer = 0;
				}
				// Any release locks, even when no drag started; with moveedPer 0 that only eases
				// MoveObject back to 0 and redraws.
				if(Input.GetMouseButtonUp(0))
				{
					moveIt = false;
					// More than 0.3 and less than 0.6 of the screen width moves one card, 0.6 or
					// more moves two, and anything less returns; a rightward, positive drag lowers
					// id.
					if(Mathf.Abs(moveedPer) >0.3f && Mathf.Abs(moveedPer) <0.6f)
					{
						if(moveedPer>0)
						{
							toDic = 1;
							id--;
						}
						if(moveedPer<0)
						{
							toDic = -1;
							id++;
						}
						// The C# remainder keeps the sign: 13 becomes 1 and 12 becomes 0, while -1
						// stays -1; the remapping after the input block turns 0 into 12 and -1
						// into 11.
						id %= 12;
					}
					else if(Mathf.Abs(moveedPer) >= 0.6f)
					{
						if(moveedPer>0)
						{
							toDic = 2;
							id-=2;
						}
						if(moveedPer<0)
						{
							toDic = -2;
							id+=2;
						}
						id %= 12;
					}
					else
						toDic = 0;

					v3 = Input.mousePosition;
					moveedPer = 0;
					locked = true;
				}
		}
		else
		{
				// Without a mouse, touches are scanned in order and the loop stops at the first
				// one that is moving, stationary, ended or cancelled; only a touch that begins on
				// a Card collider starts the drag.
				foreach (Touch touch in Input.touches)
				{
						if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
						{
						if(moveIt)
						{
							GameObject.Find("MoveObject").transform.Translate((touch.position.x-v3.x) /Screen.width*18f,0,0);
							moveedPer += (touch.position.x-v3.x) /Screen.width;
							v3 = touch.position;
						}
						break;
					}
					else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						
						
						moveIt = false;
						if(Mathf.Abs(moveedPer) >0.3f && Mathf.Abs(moveedPer) <0.6f)
						{
							if(moveedPer>0)
							{
								toDic = 1;
								id--;
							}
							if(moveedPer<0)
							{
								toDic = -1;
								id++;
							}
							id %= 12;
						}
						else if(Mathf.Abs(moveedPer) >= 0.6f)
						{
							if(moveedPer>0)
							{
								toDic = 2;
								id-=2;
							}
							if(moveedPer<0)
							{
								toDic = -2;
								id+=2;
							}
							id %= 12;
						}
						else
							toDic = 0;
						moveedPer = 0;
						locked = true;
						break;
					}
						else if(touch.phase == TouchPhase.Began)
						{
							RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position),Vector2.zero);
							if(hit.collider != null && hit.collider.name.IndexOf("Card") >-1)
							{
								moveIt = true;
								v3 = touch.position;
								moveedPer = 0;
							}
						}
					
			}
			
		}
		}
		// Example: id 1 dragged one card right becomes 0, then 12; dragged two cards right it
		// becomes -1, then 11.
		id = (id==0)?12:id;
		id = (id==-1)?11:id;
		// The CVO and EVO voice buttons stay disabled during the ease. Lerp by 0.5 halves the gap
		// to the target (8 units per card step, 0 for none) each frame, so a gap of 8 falls below
		// 0.03 after 9 frames; then MoveObject snaps to 0, the slots are redrawn and id is saved.
		if(locked)
		{
			btnScript dialectVoice = GameObject.Find("CVO").GetComponent<btnScript>();
			btnScript englishVoice = GameObject.Find("EVO").GetComponent<btnScript>();
			dialectVoice.isDisable = true;
			englishVoice.isDisable = true;
			if(toDic == 0)
			{
				GameObject.Find("MoveObject").transform.localPosition = Vector3.Lerp(GameObject.Find("MoveObject").transform.localPosition,new Vector3(0,0,0),0.5f);
				if(Vector3.Distance(new Vector3(0,0,0),GameObject.Find("MoveObject").transform.localPosition)<0.03f)
				{
				GameObject.Find("MoveObject").transform.localPosition = new Vector3(0,0,0);
				locked = false;
				Reflash ();
				PlayerPrefs.SetInt ("Card", id);
				dialectVoice.isDisable = false;
				englishVoice.isDisable = false;
				}
			}
			if(toDic == 1)
			{
				GameObject.Find("MoveObject").transform.localPosition = Vector3.Lerp(GameObject.Find("MoveObject").transform.localPosition,new Vector3(8,0,0),0.5f);
				if(Vector3.Distance(new Vector3(8,0,0),GameObject.Find("MoveObject").transform.localPosition)<0.03f)
				{
					GameObject.Find("MoveObject").transform.localPosition = new Vector3(0,0,0);
					locked = false;
					Reflash ();
					PlayerPrefs.SetInt ("Card", id);
					dialectVoice.isDisable = false;
					englishVoice.isDisable = false;
				}
			}
			if(toDic == -1)
			{
				GameObject.Find("MoveObject").transform.localPosition = Vector3.Lerp(GameObject.Find("MoveObject").transform.localPosition,new Vector3(-8,0,0),0.5f);
				if(Vector3.Distance(new Vector3(-8,0,0),GameObject.Find("MoveObject").transform.localPosition)<0.03f)
				{
					GameObject.Find("MoveObject").transform.localPosition = new Vector3(0,0,0);
					locked = false;
					Reflash ();
					PlayerPrefs.SetInt ("Card", id);
					dialectVoice.isDisable = false;
					englishVoice.isDisable = false;
				}
			}
			if(toDic == 2)
			{
				GameObject.Find("MoveObject").transform.localPosition = Vector3.Lerp(GameObject.Find("MoveObject").transform.localPosition,new Vector3(16,0,0),0.5f);
				if(Vector3.Distance(new Vector3(16,0,0),GameObject.Find("MoveObject").transform.localPosition)<0.03f)
				{
					GameObject.Find("MoveObject").transform.localPosition = new Vector3(0,0,0);
					locked = false;
					Reflash ();
					PlayerPrefs.SetInt ("Card", id);
					dialectVoice.isDisable = false;
					englishVoice.isDisable = false;
				}
			}
			if(toDic == -2)
			{
				GameObject.Find("MoveObject").transform.localPosition = Vector3.Lerp(GameObject.Find("MoveObject").transform.localPosition,new Vector3(-16,0,0),0.5f);
				if(Vector3.Distance(new Vector3(-16,0,0),GameObject.Find("MoveObject").transform.localPosition)<0.03f)
				{
					GameObject.Find("MoveObject").transform.localPosition = new Vector3(0,0,0);
					locked = false;
					Reflash ();
					PlayerPrefs.SetInt ("Card", id);
					dialectVoice.isDisable = false;
					englishVoice.isDisable = false;
				}
			}

		}
	}
	
	/// <summary>
	/// Reloads the background, the tone and C sprites found by name for the current id and the
	/// backE0 button, calls ss.changelang, redraws every slot and gives CVO the new dialect.
	/// </summary>
	public override void changelang ()
	{
		print(PlayerPrefs.GetString("Lang"));
		if(PlayerPrefs.GetString("Lang") != "en")
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_gamebg_T");
		else
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_gamebg_E");
		((GameObject.Find ("tone")).GetComponent<SpriteRenderer> ()).sprite = Resources.Load<Sprite> ("word/"+PlayerPrefs.GetString ("Dialect") + "/" +id);
		((GameObject.Find ("C")).GetComponent<SpriteRenderer> ()).sprite = Resources.Load<Sprite> ("word/"+((PlayerPrefs.GetString ("shortLang") == "S")?"S":"T") + "/" +id);
		btnScript bs = (GameObject.Find ("backE0").GetComponent<btnScript> ());
		bs.reload ();
		ss.changelang ();
		Reflash ();
		VobtnScript vs = GameObject.Find ("CVO").GetComponent<VobtnScript> ();
		vs.langVo  = PlayerPrefs.GetString("Dialect");
	}
	
	/// <summary>
	/// While ss reports isShow or isRun, back calls ShowIt instead of leaving; otherwise it returns
	/// to the FlashCard scene.
	/// </summary>
	public override void EscapeBtn ()
	{
		if(ss.isShow || ss.isRun)
		{
			ss.ShowIt();
		}else
			Application.LoadLevel ("FlashCard");
		
	}
	
	public override void MenuBtn ()
	{
		OpenSetting();
	}
}
