/*
 * Twelve-round picture quiz driven by the state field in Update. State 0 moves to 1 and calls
 * renew, which draws an unasked animal id, shows its word, fills three boxes with it and two other
 * distinct ids, and plays its voice; state 1 waits for AnsQ. A correct answer sets state 2,
 * spinning the stars for 54 frames, and a wrong one sets state 3, waiting 54 frames; both then
 * clear the box markers and reach state 4. State 4 returns to 0 or, once QNo reaches 13, saves the
 * score as WinNo and loads Result.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameScript : PageScript {
	/// <summary>
	/// Correct answers so far; also picks which starN object is moved into view.
	/// </summary>
	int win;
	/// <summary>
	/// Each renew raises it first, so it reads 13 right after the twelfth round.
	/// </summary>
	int QNo = 1;
	int state = 0; // 0 for renew new 1 for show ques 2 for wait rotate 3 for wait rotate lose 4 for renew
	/// <summary>
	/// Animal id of the current question, 1 to 12.
	/// </summary>
	int nowQustion = 0;
	float countTime;
	/// <summary>
	/// ansArray holds the animal id shown in each box; askedList holds the ids already asked, so
	/// none repeats.
	/// </summary>
	int[] ansArray;
	List<int> askedList;
	// Use this for initialization
	void Start () {
		askedList = new List<int> ();
		PlayerPrefs.SetInt ("Card", 0);
		print (PlayerPrefs.GetString("Lang"));
		if(PlayerPrefs.GetString("Lang") != "en")
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_gamebg_T");
		else
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_gamebg_E");
		ss = gameObject.AddComponent<SettingSctipt> ();
		ss.setPage(this);
		ss.setup ();
	}
	
	// Update is called once per frame
	void Update () {
		

		base.Update ();
		if (state == 4 && QNo == 13) {
			PlayerPrefs.SetInt("WinNo",win);
			Application.LoadLevel ("Result");		
		} else if (state == 4) {
			state = 0;
		}else if( state == 0)
		{
			state = 1;
			renew ();
		}else if(state == 1)
		{

		}else if(state == 2)
		{
			countTime ++;
			for(int i=1;i<=12;i++)
			{
				GameObject.Find("star"+ i).transform.GetChild(0).Rotate(Vector3.forward*20);
				GameObject.Find("star"+ i).transform.GetChild(1).Rotate(Vector3.forward*20);
			}
			// AnsQ resets countTime to 0 and it gains 1 per frame, so the wait ends on the 54th
			// frame.
			if(countTime >53)
			{
				state = 4;
				
				for(int i=0;i<3;i++)
				{
					GameObject.Find("green_box"+(i+1)).transform.FindChild("cross").renderer.enabled = false;
					GameObject.Find("green_box"+(i+1)).transform.FindChild("yellow_box").renderer.enabled = false;
					GameObject.Find("green_box"+(i+1)).transform.FindChild("tick").renderer.enabled = false;
				}
			}
		}else if(state == 3)
		{
			countTime ++;
			if(countTime >53)
			{
				state = 4;
				
				for(int i=0;i<3;i++)
				{
					GameObject.Find("green_box"+(i+1)).transform.FindChild("cross").renderer.enabled = false;
					GameObject.Find("green_box"+(i+1)).transform.FindChild("yellow_box").renderer.enabled = false;
					GameObject.Find("green_box"+(i+1)).transform.FindChild("tick").renderer.enabled = false;
				}
			}
		}
	
	}
	void renew()
	{
		QNo ++;
		nowQustion = 0;
		while(true)
		{
			// Random.value can return 1.0; the remainder keeps the id within 1 to 12. Twelve rounds
			// use all twelve ids, so the last round loops until the one id left is drawn.
			int ranNo = (int)(Random.value*12)%12+1;
			if(askedList.IndexOf(ranNo) == -1)
			{
				nowQustion = ranNo;
				break;
			}
		}
		askedList.Add(nowQustion);

		if(PlayerPrefs.GetString("Lang") != "en")
			GameObject.Find("word").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("word/"+((PlayerPrefs.GetString("shortLang") == "S")?"S":"T")+"/" +nowQustion);
		else
			GameObject.Find("word").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("word/E/" +nowQustion);

		// Box index of the right answer, 0 to 2; a Random.value of 1.0 gives 3, which folds back
		// to 0.
		int ans = (int)(Random.value*3)%3;
		ansArray = new int[3];
		for(int i=0 ; i<3;i++)
		{
			if(i==ans)
			{
				(GameObject.Find("green_box"+(i+1)).transform.FindChild("Img")).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Animal_item/"+ nowQustion);
				ansArray[i] = nowQustion;
			}
			else
			{
				int wrongAns;
				bool findIt = true;
				// Redraws until the id differs from the question and from every earlier box, so
				// all three boxes hold different ids.
				do
				{
				findIt = true;
				wrongAns = (int)(Random.value*12)%12+1;
				if(wrongAns == nowQustion)
				{
						findIt = false;
				}
				for(int j=0;j<i;j++)
				{
					if(ansArray[j] == wrongAns)
						findIt  =false;
				}
				}while(!findIt);
				ansArray[i] = wrongAns;

				(GameObject.Find("green_box"+(i+1)).transform.FindChild("Img")).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Animal_item/"+ wrongAns);
			}
		}
		PlayerPrefs.SetInt ("Card", nowQustion);

		if(PlayerPrefs.GetString("Lang") != "en")
		{
			GameObject.Find ("CVO").audio.clip = Resources.Load<AudioClip>("sound/"+PlayerPrefs.GetString ("Dialect")+"/"+ nowQustion);
			if(PlayerPrefs.GetInt("SoundOn") == 1)
				GameObject.Find ("CVO").audio.Play();
		}
		else
		{
			GameObject.Find ("CVO").audio.clip = Resources.Load<AudioClip>("sound/E/"+ nowQustion);
			if(PlayerPrefs.GetInt("SoundOn") == 1)
				GameObject.Find ("CVO").audio.Play();
		}
	}
	
	public override void changelang ()
	{
		PlayerPrefs.SetInt ("Card", 0);

		print (PlayerPrefs.GetString("Lang"));
		if(PlayerPrefs.GetString("Lang") != "en")
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_gamebg_T");
		else
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("animal101_gamebg_E");
		ss.changelang ();
		// The word sprite path uses shortLang as stored; the voice clip and the CVObtn voice then
		// follow Lang, taking the dialect folder or E for English.
		GameObject.Find("word").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("word/"+(PlayerPrefs.GetString("shortLang"))+"/" +nowQustion);
		VobtnScript vs = GameObject.Find ("CVObtn").GetComponent<VobtnScript> ();
		if(PlayerPrefs.GetString("Lang") != "en")
		{
			GameObject.Find ("CVO").audio.clip = Resources.Load<AudioClip>("sound/"+PlayerPrefs.GetString ("Dialect")+"/"+ nowQustion);
			PlayerPrefs.SetInt ("Card", nowQustion);
			vs.langVo = PlayerPrefs.GetString ("Dialect");
		}
		else
		{
			GameObject.Find ("CVO").audio.clip = Resources.Load<AudioClip>("sound/E/"+ nowQustion);
			PlayerPrefs.SetInt ("Card", nowQustion);
			vs.langVo = "E";
		}
	}
	
	public override void EscapeBtn ()
	{
		OpenSetting ();
	}
	
	public override void MenuBtn ()
	{
		OpenSetting ();
	}
	public void AnsQ(int id)
	{
		// Only state 1 accepts an answer, so taps during the wait are ignored.
		if (state != 1)
			return;
		countTime = 0;
		// id is the 0-based box index, while the box objects are named green_box1 to green_box3.
		GameObject.Find("green_box"+(id+1)).transform.FindChild("yellow_box").renderer.enabled = true;
		if(ansArray[id] == nowQustion)
		{
			state = 2;
			win ++;
			// Sets local y of starN, N being the new win count, to 0 and keeps x and z; the third
			// correct answer moves star3.
			GameObject.Find("star"+win).transform.localPosition = new Vector3(GameObject.Find("star"+win).transform.localPosition.x,0,GameObject.Find("star"+win).transform.localPosition.z);
			if(PlayerPrefs.GetInt("SoundOn") == 1)
				GameObject.Find("RVO").audio.Play();

		}
		else 
		{
			GameObject.Find("green_box"+(id+1)).transform.FindChild("cross").renderer.enabled = true;
			state = 3;
			if(PlayerPrefs.GetInt("SoundOn") == 1)
				GameObject.Find("WVO").audio.Play();
				
		}
		// The tick always marks the right box, so a wrong pick shows both the cross and the
		// answer.
		for(int i=0 ;i<3;i++)
		{
			if(ansArray[i] == nowQustion)
			{
				GameObject.Find("green_box"+(i+1)).transform.FindChild("tick").renderer.enabled = true;
			}
		}
	}
}
