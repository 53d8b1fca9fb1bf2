/*
 * Each frame, recounts the "lion" and "lion2" animals by level and shows the three levels of the
 * current habitat band with their counts, sprites and level labels. It then decides whether
 * attacking is allowed and which status to show. It switches the attack button's children by
 * sparkscontroller.attackableTime and enables draw while any Wolf has draw false. Start allocates
 * the count arrays before the first Update.
 */
using UnityEngine;
using UnityEngine.UI;
public class UpdateStoreMonster : MonoBehaviour {
	public Text[] textMonster1;
	public Text[] textMonster2;
	public Text[] levelMonster1;
	public Text[] levelMonster2;
	int[] countMonster1,countMonster2;

	public Button btn;
	public Image[] imageMonster1,imageMonster2;
	public Sprite[] listSprite1,listSprite2;

	public Button draw;
	public Text txtAttack;
	public Text attack,reatreat;
	void Start () {
		// The count index is lv - 1, so every counted animal's lv must lie between 1 and
		// Pet.maxlv.
		countMonster1 = new int[Pet.maxlv];
		countMonster2 = new int[Pet.maxlv];
	}
	void OnEnable(){
		attack.text = LanguageSetting.attack;
		reatreat.text = LanguageSetting.retreat;
	}
	void Update () {
		for(int i = 0; i < Pet.maxlv; i++){
			countMonster1[i] = 0;
			countMonster2[i] = 0;
		}
		foreach(AnimalMature a in Gamecontroller.cl.listAllanimal){
			if(a.name == "lion"){
				countMonster1[a.lv - 1] += 1;
				
			}if(a.name == "lion2"){
				countMonster2[a.lv - 1] += 1;
				
			}
		}
		// The band starts at cote * 3: cote 1 shows indices 3, 4 and 5, labeled LV4 to LV6. So
		// Pet.maxlv and both sprite arrays need at least cote * 3 + 3 entries.
		textMonster1[0].text = countMonster1[0 + Gamecontroller.cl.cote * 3].ToString();
		textMonster1[1].text = countMonster1[1 + Gamecontroller.cl.cote * 3].ToString();
		textMonster1[2].text = countMonster1[2 + Gamecontroller.cl.cote * 3].ToString();
		imageMonster1[0].sprite = listSprite1[0 + Gamecontroller.cl.cote * 3];
		imageMonster1[1].sprite = listSprite1[1 + Gamecontroller.cl.cote * 3];
		imageMonster1[2].sprite = listSprite1[2 + Gamecontroller.cl.cote * 3];
		levelMonster1[0].text = "LV" + (1 + Gamecontroller.cl.cote * 3).ToString ();
		levelMonster1[1].text = "LV" + (2 + Gamecontroller.cl.cote * 3).ToString ();
		levelMonster1[2].text = "LV" + (3 + Gamecontroller.cl.cote * 3).ToString ();

		textMonster2[0].text = countMonster2[0 + Gamecontroller.cl.cote * 3].ToString();
		textMonster2[1].text = countMonster2[1 + Gamecontroller.cl.cote * 3].ToString();
		textMonster2[2].text = countMonster2[2 + Gamecontroller.cl.cote * 3].ToString();
		imageMonster2[0].sprite = listSprite2[0 + Gamecontroller.cl.cote * 3];
		imageMonster2[1].sprite = listSprite2[1 + Gamecontroller.cl.cote * 3];
		imageMonster2[2].sprite = listSprite2[2 + Gamecontroller.cl.cote * 3];
		levelMonster2[0].text = "LV" + (1 + Gamecontroller.cl.cote * 3).ToString ();
		levelMonster2[1].text = "LV" + (2 + Gamecontroller.cl.cote * 3).ToString ();
		levelMonster2[2].text = "LV" + (3 + Gamecontroller.cl.cote * 3).ToString ();

		bool a1 = true;

		// Status 1 disables attack when neither kind has an animal in the band, and status 2
		// disables it while the enemy is online. Otherwise status 3 shows, though the check below
		// can still disable attack without changing the text.
		if(countMonster1[0 + Gamecontroller.cl.cote * 3] == 0 && countMonster1[1 + Gamecontroller.cl.cote * 3] == 0 && countMonster1[2 + Gamecontroller.cl.cote * 3] == 0
			&& countMonster2[0 + Gamecontroller.cl.cote * 3] == 0 && countMonster2[1 + Gamecontroller.cl.cote * 3] == 0 && countMonster2[2 + Gamecontroller.cl.cote * 3] == 0) {
			a1 = false;
				txtAttack.text = LanguageSetting.statusAttack1;
		}
		else if (sparkscontroller.isEnemyOnline){
			a1 = false;
			txtAttack.text = LanguageSetting.statusAttack2;
		} else {
			txtAttack.text = LanguageSetting.statusAttack3;
		}
		bool a2 = false;
		foreach(GameObject a in Gamecontroller.cl.listAnimal){

			// Integer division gives the band, so lv 4 to 6 give band 1. At least one non-lion
			// animal in the current band is needed to attack.
			if((a.GetComponent<Animal>().lv - 1)/3 == Gamecontroller.cl.cote && a.GetComponent<Animal>().name != "lion" && a.GetComponent<Animal>().name != "lion2"){
				a2 = true;
			}
		}
		if(!a2) a1 = false;
		
		int a3 = 0;
		if(sparkscontroller.attackableTime <= 0){
			a3 = GameSetting.GetGemAttack();

		}
		// Children 1 and 2 show while attackableTime is positive; children 3 and 4 replace them
		// once it reaches zero or below.
		if(sparkscontroller.attackableTime <= 0){
			btn.transform.GetChild(1).gameObject.SetActive(false);
			btn.transform.GetChild(2).gameObject.SetActive(false);
			btn.transform.GetChild(3).gameObject.SetActive(true);
			btn.transform.GetChild(4).gameObject.SetActive(true);
		}
		else{
			btn.transform.GetChild(1).gameObject.SetActive(true);
			btn.transform.GetChild(2).gameObject.SetActive(true);
			btn.transform.GetChild(3).gameObject.SetActive(false);
			btn.transform.GetChild(4).gameObject.SetActive(false);
		}
		btn.interactable = a1;
		// The early return keeps draw interactable as soon as one Wolf has draw false. If all have
		// draw true or the list is empty, the loop falls through and draw is disabled.
		foreach(GameObject w in Gamecontroller.cl.listMonster2){
			if(!w.GetComponent<Wolf> ().draw){
				draw.GetComponent<Button>().interactable = true;
				return;
			}
		}
		draw.GetComponent<Button>().interactable = false;
	}
}
