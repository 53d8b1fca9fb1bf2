/*
 * Sets the free-gem invite panel's localized labels on each enable. It also sets
 * sparkscontroller's static invite bonuses from Gamecontroller.cl.maxCote: across values 0 to 6,
 * the coin bonus rises from 100 to 500 and the gem bonus from 1 to 6.
 */
using UnityEngine;
using UnityEngine.UI;

public class Invite : MonoBehaviour {
	public Text title;
	public Text seletectnone;
	public Text invite;
	// Use this for initialization
	void Start () {
	}

	void OnEnable(){
		title.text = LanguageSetting.freeGem;
		seletectnone.text = LanguageSetting.selectNone;
		invite.text = LanguageSetting.invite;
		// A maxCote outside 0 to 6 matches no branch and keeps the earlier bonus values.
		if (Gamecontroller.cl.maxCote == 0) {
			sparkscontroller.bonusCoinLV = 100;
			sparkscontroller.bonusGemLV = 1;
		}
		else if (Gamecontroller.cl.maxCote == 1) {
			sparkscontroller.bonusCoinLV = 150;
			sparkscontroller.bonusGemLV = 1;
		}
		else if (Gamecontroller.cl.maxCote == 2) {
			sparkscontroller.bonusCoinLV = 150;
			sparkscontroller.bonusGemLV = 2;
		}
		else if (Gamecontroller.cl.maxCote == 3) {
			sparkscontroller.bonusCoinLV = 200;
			sparkscontroller.bonusGemLV = 3;
		}
		else if (Gamecontroller.cl.maxCote == 4) {
			sparkscontroller.bonusCoinLV = 300;
			sparkscontroller.bonusGemLV = 4;
		}
		else if (Gamecontroller.cl.maxCote == 5) {
			sparkscontroller.bonusCoinLV = 400;
			sparkscontroller.bonusGemLV = 5;
		}
		else if (Gamecontroller.cl.maxCote == 6) {
			sparkscontroller.bonusCoinLV = 500;
			sparkscontroller.bonusGemLV = 6;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
