/*
 * Drives one leaderboard or invite row: loads the player's avatar, starts an attack on that
 * player, and toggles an invite tick that updates the shared gem and coin bonus on
 * sparkscontroller. Rows talk to the rest of the game through static fields such as the target
 * data, isAttackEnemy and reFeshGemUi rather than direct calls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class attackercontroller : MonoBehaviour {
	public Image avarta;
	public Text stolencoin;
	public string name,attacker_id,fb_id;
	public Text lv,rank;
	/// <summary>
	/// Raised one second after BeAttack, once the target statics are already set.
	/// </summary>
	public static bool isAttackEnemy=false;
	public Image medal;
	public Sprite[] medelsprite;
	public string urlAvarta=string.Empty,avartaId,InviteID;
	public bool isLoaddatadone;
	public static string target_fb_ID;
	public static string target_ID,target_Name,target_LV;
	public static bool reFeshGemUi;
	/// <summary>
	/// True while the row is ticked, which means its InviteID is in the invite list.
	/// </summary>
	bool isChecked = true;
	
	// Use this for initialization
	void Start () {

	}
	void Awake(){
		// Rows created while the invite panel is open ask for a gem display refresh straight away.
		if (sparkscontroller.sp.invite_obj.activeSelf) {
						reFeshGemUi=true;
				}
	}
	// Update is called once per frame
	void Update () {
		if(isLoaddatadone){
			// Cleared before the coroutine starts so a single load request fetches the avatar only
			// once.
			isLoaddatadone =false;
			callgetavatar();
		}
	}
	public void callgetavatar(){
		StartCoroutine(getavatar());
	}
	IEnumerator getavatar(){

		// Precedence: a non-empty fb_id wins, then a generated avatar keyed by avartaId when no
		// URL was supplied, otherwise the stored urlAvarta.
		string url ;
		if (fb_id != string.Empty) {
						url = "http://graph.facebook.com/" + fb_id + "/picture?type=square";
		} else if(urlAvarta == string.Empty){
			url = "http://api.adorable.io/avatar/60/"+avartaId;		
		}else{
			url = urlAvarta;
		}
		WWW www = new WWW(url);
		
		yield return www;
		
		// The 80 by 80 size is only a starting texture, since LoadImageIntoTexture resizes it to
		// the downloaded image.
		Texture2D tempPic = new Texture2D(80, 80);
		www.LoadImageIntoTexture(tempPic);
		
		
		// With a pivot at the centre and 40 pixels per unit, an 80 pixel image spans two world
		// units.
		avarta.sprite = Sprite.Create(
			tempPic,
			new Rect(0,0,tempPic.width,tempPic.height), 
			new Vector2(0.5f, 0.5f),
			40
			);
	}
	
	public void BeAttack () {
	
		//show loading
		sparkscontroller.sp.ShowLoading();
		// The target statics are set right away, so they are ready before SetTargetData raises the
		// flags one second later.
		Invoke("SetTargetData",1);
		target_Name = name;
		target_fb_ID = fb_id;
		target_ID = attacker_id;
	}
	void SetTargetData(){
		sparkscontroller.callcloseLB=true;	
			isAttackEnemy = true;
	}
	
	public void TickButton ()
	{
		// Unticking removes the bonus this invite added: when inViteNumtemp is above zero it is
		// decremented and the coin bonus loses one bonusCoinLV, and once the coin bonus reaches
		// zero the gem bonus loses one bonusGemLV.
		if (isChecked) {
						isChecked = false;
						gameObject.transform.GetChild (7).transform.gameObject.GetComponent<Image> ().sprite = medelsprite [1];
						if (sparkscontroller.bonusgem > 0) {
								if (sparkscontroller.inViteNumtemp > 0) {
										sparkscontroller.inViteNumtemp--;
										if (sparkscontroller.bonuscoin > 0) {
												sparkscontroller.bonuscoin -= sparkscontroller.bonusCoinLV;
										}
								}
								if (sparkscontroller.bonuscoin == 0) {
										sparkscontroller.bonusgem -= sparkscontroller.bonusGemLV;
								}
						}
						sparkscontroller.sp.fbIDArray.Remove (InviteID);
						reFeshGemUi = true;

				} else {
						// Ticking adds gems until the cap of ten times bonusGemLV, then adds
						// coins; with bonusGemLV 2 the cap is 20, so at 20 gems coins grow
						// instead.
						isChecked = true;
						gameObject.transform.GetChild (7).transform.gameObject.GetComponent<Image> ().sprite = medelsprite [0];
						sparkscontroller.sp.fbIDArray.Add(InviteID);
						if (sparkscontroller.bonusgem < 10* sparkscontroller.bonusGemLV) {
								sparkscontroller.bonusgem += sparkscontroller.bonusGemLV;
						} else {
								sparkscontroller.bonuscoin += sparkscontroller.bonusCoinLV;
						}
						reFeshGemUi = true;
				}

	}

		/// <summary>
		/// Sets the tick state directly; unticking here does not change any bonus, and ticking
		/// grows the gem bonus by one below the cap.
		/// </summary>
		public void TickButton (bool isActive)
	{
		if (isActive) {
						isChecked = false;
						gameObject.transform.GetChild (7).transform.gameObject.GetComponent<Image> ().sprite = medelsprite [1];
						sparkscontroller.sp.fbIDArray.Remove (InviteID);
				} else {
						isChecked = true;
						if (sparkscontroller.bonusgem < 10 *sparkscontroller.bonusGemLV) {
								sparkscontroller.bonusgem ++;
						} else {
								sparkscontroller.bonuscoin += sparkscontroller.bonusCoinLV;
						}
						gameObject.transform.GetChild (7).transform.gameObject.GetComponent<Image> ().sprite = medelsprite [0];
						sparkscontroller.sp.fbIDArray.Add(InviteID);
				}
				reFeshGemUi = true;
	}

}
