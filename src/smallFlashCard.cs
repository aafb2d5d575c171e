/*
 * Loads a small flash card sprite from the stored language code and this card's id, and on a left
 * mouse release over the card tells fp to go to state id.
 */
using UnityEngine;

public class smallFlashCard : MonoBehaviour {
	public int id;
	public FlashCardPage fp;
	
	// Use this for initialization
	void Start () {
		Debug.Log (PlayerPrefs.GetString("shortLang"));
		((SpriteRenderer)gameObject.renderer).sprite = Resources.Load<Sprite>("FlashCard/small/"+PlayerPrefs.GetString("shortLang")+"/"+id);
		// Update's raycast needs a 2D collider to ever hit this card.
		if (gameObject.collider2D == null) {
			gameObject.AddComponent<BoxCollider2D>();
		}	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.mousePresent) {
			Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
			RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);

			if (hit.collider != null) {
				if (hit.collider.name.Equals(gameObject.collider2D.name)) {
					if (Input.GetMouseButtonUp(0)) {
						fp.GoToState(id);
					}
				}
			}
		}
	}

	/// <summary>
	/// Reloads the sprite for the current shortLang value, as Start does.
	/// </summary>
	public void changeLang(){
		((SpriteRenderer)gameObject.renderer).sprite = Resources.Load<Sprite>("FlashCard/small/"+PlayerPrefs.GetString("shortLang")+"/"+id);
		}
}
