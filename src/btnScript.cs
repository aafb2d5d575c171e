/*
 * Sprite button. Its off, on, disable and over sprites load from "Btn/" + btn_name + suffix + 0,
 * 1, 2 and 3. Each frame it raycasts the mouse or each touch and shows the over sprite while it is
 * pointed at. On release over it, the button turns on (switching off its btnGroup siblings) or
 * off. It then quits, loads SenceName or calls AfterFun, which subclasses override. When it is not
 * pointed at, reset restores the on or off sprite.
 */
using UnityEngine;

public class btnScript : MonoBehaviour {
	public float width;
	public float height;
	public string webLink;
	/// <summary>
	/// "KillApps" quits the app, any other non-empty value loads that scene, and null or empty
	/// falls through to AfterFun.
	/// </summary>
	public string SenceName;
	public Sprite btn_off_default;
	public Sprite btn_on_default;
	public Sprite btn_disable_default;
	public Sprite btn_over_default;
	private Sprite btn_off;
	private Sprite btn_on;
	private Sprite btn_disable;
	private Sprite btn_over;
	/// <summary>
	/// Null or empty uses the current shortLang as suffix, "N/A" uses no suffix, and any other
	/// value is the suffix itself.
	/// </summary>
	public string lang;
	public string btn_name;
	public bool isDisable;
	public bool isOn;
	/// <summary>
	/// When true, a release marks the button on and its group siblings off; otherwise a release
	/// shows the off sprite.
	/// </summary>
	public bool canOn;
	protected bool ishold = false;
	/// <summary>
	/// Empty by default, so beOn has no siblings to switch off.
	/// </summary>
	public btnScript[] btnGroup = new btnScript[0];


	// Use this for initialization

	protected void Start () {

		if (lang == string.Empty || lang == null) {
						setup (PlayerPrefs.GetString ("shortLang"));
				} else if (lang == "N/A") {
						setup ();
				} else {
						setup (lang);
				}
		// A collider is required for the raycast hit test in Update.
		if (gameObject.collider2D == null) {
						gameObject.AddComponent<BoxCollider2D> ();
				}
	}
	
	public void reload(){
		if (lang == string.Empty || lang == null) {
				setup (PlayerPrefs.GetString ("shortLang"));
		} else if (lang == "N/A") {
				setup ();
		} else {
				setup (lang);
		}

		}
	protected void setup(string lang){
		// Non-null *_default sprites take priority; otherwise btn_name "Back" with lang "E" loads
		// "Btn/BackE0" through "Btn/BackE3".
		Sprite temp = btn_off_default == null ? Resources.Load<Sprite> ("Btn/" + btn_name + lang + "0") : btn_off_default;
		Sprite temp2 = btn_disable_default == null ? Resources.Load<Sprite> ("Btn/" + btn_name + lang + "2") : btn_disable_default;
		Sprite temp3 = btn_on_default == null ? Resources.Load<Sprite> ("Btn/" + btn_name + lang + "1") : btn_on_default;
		Sprite temp4 = btn_over_default == null ? Resources.Load<Sprite> ("Btn/" + btn_name + lang + "3") : btn_over_default;
			// A sprite that fails to load leaves the previous one in place.
			if (temp != null) {
				btn_off = temp;
				((SpriteRenderer)gameObject.renderer).sprite = btn_off;
		}
		if(temp2 != null)
			btn_disable = temp2;
		if(temp3 != null){
			btn_on = temp3;
			// For a button that is on, the on sprite replaces the off sprite just set.
			if(isOn)
				((SpriteRenderer)gameObject.renderer).sprite = btn_on;
			
		}
		// Without an over sprite, hovering shows the on sprite.
		if(temp4 != null)
			btn_over = temp4;
		else if(temp3 != null)
			btn_over = temp3;

		// A nonzero width sizes the existing collider. Otherwise the collider is replaced with a
		// freshly added one, which Unity fits to the current sprite.
		if (width != 0) {
				BoxCollider2D bc = GetComponent<BoxCollider2D> ();
				bc.size = new Vector2 (width, height);
		} else if(gameObject.collider2D != null){
			Destroy(gameObject.GetComponent<BoxCollider2D>());
			gameObject.AddComponent<BoxCollider2D>();
		}
	}
	/// <summary>
	/// The unsuffixed variant ignores the *_default fields. Unlike setup(lang), it adds a collider
	/// when width is set and none exists.
	/// </summary>
	protected void setup(){
		Sprite temp = Resources.Load<Sprite> ("Btn/" + btn_name + "0");
		Sprite temp2 = Resources.Load<Sprite> ("Btn/" + btn_name + "2");
		Sprite temp3 = Resources.Load<Sprite> ("Btn/" + btn_name + "1");
		Sprite temp4 = Resources.Load<Sprite> ("Btn/" + btn_name + "3");
		if (temp != null) {
				btn_off = temp;
				((SpriteRenderer)gameObject.renderer).sprite = btn_off;
		}
		if(temp2 != null)
			btn_disable = temp2;
		if(temp3 != null){
				btn_on = temp3;
				if(isOn)
					((SpriteRenderer)gameObject.renderer).sprite = btn_on;
		
		}
		if(temp4 != null)
			btn_over = temp4;
		else if(temp3 != null)
			btn_over = temp3;
		
		if (width != 0){
			BoxCollider2D bc = GetComponent<BoxCollider2D>();
			if(bc == null)
				bc = gameObject.AddComponent<BoxCollider2D>();
			bc.size = new Vector2(width,height);
		}
	}


	// Update is called once per frame
	protected void Update () {
		// A disabled button shows its disable sprite and ignores all input.
		if (isDisable) {
						if (gameObject.renderer != null)
								((SpriteRenderer)gameObject.renderer).sprite = btn_disable;
						return;
				}
		if (Input.mousePresent) {

						// A zero-direction ray returns the collider at that point.
						RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
						if (hit.collider != null) {

								// Matching is by name, so any collider sharing this object's name
								// counts as this button.
								if (hit.collider.name.Equals (gameObject.collider2D.name)) {
										if (gameObject.renderer != null)
												((SpriteRenderer)gameObject.renderer).sprite = btn_over;
										// A click fires on mouse release over the button, not on
										// press.
										if (Input.GetMouseButtonUp (0)) {
												if (gameObject.renderer != null) {
														if (canOn) {
																isOn = true;
																beOn ();
														} else {
																beOff ();
														}
												}
					
												if (SenceName != string.Empty && SenceName == "KillApps") {
						
														Application.Quit ();
												} else if (SenceName != string.Empty && SenceName != null) {
														Application.LoadLevel (SenceName);

												} else {
							
														AfterFun ();
							
												}
										}
								} else if (gameObject.renderer != null) {
										reset ();
								}
						} else if (gameObject.renderer != null) {
								reset ();
						}
				} else {
						// With no touches, the button returns to its resting sprite.
						if (Input.touches.Length == 0 && gameObject.renderer != null) {
								reset ();
						}
						bool findbreak = false;
						foreach (Touch touch in Input.touches) {

								RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (touch.position), Vector2.zero);


								// A touch must begin, or stay still, over the button to set
								// ishold; Ended over the button then activates it. Moved only
								// shows the over sprite.
								if (touch.phase == TouchPhase.Began) {
					
					
										if (hit.collider != null && hit.collider.name.Equals (gameObject.collider2D.name)) {
												ishold = true;
												findbreak = true;
										}
								} else if (touch.phase == TouchPhase.Stationary) {
					
					
										if (hit.collider != null && hit.collider.name.Equals (gameObject.collider2D.name)) {
												ishold = true;
												findbreak = true;
										} else {
												ishold = false;
										}
					
								} else if (touch.phase == TouchPhase.Moved) {
										if (hit.collider != null && hit.collider.name.Equals (gameObject.collider2D.name) && ishold && gameObject.renderer != null)
												((SpriteRenderer)gameObject.renderer).sprite = btn_over;
								} else if (touch.phase == TouchPhase.Ended) {
										if (hit.collider != null && hit.collider.name.Equals (gameObject.collider2D.name) && ishold) {
												if (gameObject.renderer != null) {
														if (canOn) {
																isOn = true;
																beOn ();
														} else {
																beOff ();
														}
												}

												if (SenceName != string.Empty && SenceName == "KillApps") {
														Application.Quit ();
												} else if (SenceName != string.Empty && SenceName != null) {
														Application.LoadLevel (SenceName);
												} else {
														AfterFun ();
												}
										}
								} else {
										// Other phases, such as Canceled, restore the resting
										// sprite.
										reset ();
								}

								// Once one touch holds this button, later touches are not checked
								// this frame.
								if (findbreak) {
										break;
								}
						
						}
				}

		}
	/// <summary>
	/// Restores the on sprite for an on button; otherwise beOff shows off and clears isOn.
	/// </summary>
	private void reset(){
		if (isOn)
			((SpriteRenderer)gameObject.renderer).sprite = btn_on;
		else
			beOff();
	}
	public void beOff(){
				this.isOn = false;
				((SpriteRenderer)gameObject.renderer).sprite = btn_off;
		}
	/// <summary>
	/// Turns off every other member of the shared group, then shows this button's on sprite.
	/// </summary>
	public void beOn(){
		this.isOn = true;
		foreach(btnScript bs in btnGroup){
			if(!bs.Equals(this))
				bs.beOff();
		}
		((SpriteRenderer)gameObject.renderer).sprite = btn_on;
	}

	/// <summary>
	/// The default action opens webLink when it is not the empty string.
	/// </summary>
	protected virtual void AfterFun()
	{
		if (webLink != string.Empty) {
			Application.OpenURL (webLink);
		}
	}
}
