/*
 * Runs one friend-list row. Raising isLoadingdone starts a coroutine that downloads the row's
 * avatar. BeAttack copies this row's ids, name and level into the static target_* fields and sets
 * isAttackEnemy, so other scripts can read the chosen enemy. It then hides the list and clears it
 * through sparkscontroller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FriendItem : MonoBehaviour {

	public Image avarta;
	public Text name_player;
	public Image status;
	public Text fb_id;
	public Text lv;
	public string Ene_ID;
	public Texture2D tempPic;
	public Sprite avata;
	public string avartaId;
	public bool isLoadingdone = false;

	public static string target_fb_ID;
	public static string target_ID;
	public static string target_Name;
	public static string target_LV;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is reset before the coroutine starts, so each raise starts exactly one
		// download.
		if (isLoadingdone) {
			isLoadingdone = false;
			callgetavatar ();
		}
	}

	public void callgetavatar(){
			StartCoroutine (getavatar ());
	}

	public void RemoveList(){
		GetComponentInParent<sparkscontroller> ().cleanFriendItem ();
	}
	public static bool isAttackEnemy = false;
	IEnumerator getavatar ()  
	{
		string url;
		// When fb_id is empty, as the friend list sets it, the URL comes from Ene_ID instead.
		if (fb_id.text != string.Empty) {
			url = "http://graph.facebook.com/" + fb_id.text + "/picture?type=square";
		} else {
			url = "http://api.adorable.io/avatar/60/" + Ene_ID;
		}
		WWW www = new WWW (url);

		yield return www;
		Texture2D tempPic = new Texture2D (80, 80);
		// LoadImageIntoTexture resizes the 80x80 texture to the downloaded image's size, so the
		// sprite rect below uses the final width and height.
		www.LoadImageIntoTexture (tempPic);
		avarta.sprite = Sprite.Create (tempPic, new Rect (0, 0, tempPic.width, tempPic.height), new Vector2 (0.5f, 0.5f), 40);
	}


	public void BeAttack(){
		sparkscontroller.sp.ShowLoading ();
		target_fb_ID = fb_id.text;
		target_ID = Ene_ID;
		// The one-second delay gives the loading display time to show before callAttack hides the
		// list.
		Invoke("callAttack",1);
	}
	void callAttack(){
        Debug.Log("attack invok!");
		target_Name = name_player.text;
		target_LV = lv.text;
        Debug.Log("Check target:"+target_ID);
		isAttackEnemy = true;
		transform.parent.transform.parent.transform.parent.gameObject.SetActive (false);
		RemoveList ();
	}

}
