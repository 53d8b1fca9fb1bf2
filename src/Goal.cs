/*
 * Runs the goal panel for the current habitat stage. On each enable it reads the stage index and
 * that stage's completion bitmask from Gamecontroller.cl, then fills in the reward, the progress
 * bar and three mission rows. SetGoal builds each row from CountAnimal's count and GetGemMission's
 * price, and stores that price in gembtn1 to gembtn3. Skip reads those stored prices, so
 * UpdateGoal must have run for the current stage first. A stage index of 7 or more closes the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using CodeStage.AntiCheat.ObscuredTypes;

public class Goal : MonoBehaviour {
	/// <summary>
	/// Stage index copied from Gamecontroller.cl. Values 0 to 6 are drawn; 7 or more makes Update
	/// hide the panel.
	/// </summary>
	private int currentGoal;
	/// <summary>
	/// Completion bitmask of the stage. Bit values 1, 2 and 4 mark missions 1, 2 and 3, so 7 means
	/// all three are done.
	/// </summary>
	private int goal;

	private int goalA;
	private int goalB;
	private int goalC;

	public GameObject item1;
	public GameObject item2;
	public GameObject item3;

	//update header
	public Image imgPercent;
	public Text txtPercent;
	public Text txtUnlock;
	public Sprite[] spriteHabitat;
	public Text txtHabitat;
	public Image imgHabitat;
	public Text txtReward;
	public Text txtCoin;
	public Text txtGem;
	public Text txtGoal;

	public int gem;
	public long coin;

	/// <summary>
	/// Skip prices for missions 1 to 3, written by SetGoal and read by Skip.
	/// </summary>
	private int gembtn1;
	private int gembtn2;
	private int gembtn3;

	void OnEnable(){
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent ("BtnGoal", "BtnGoal", "BtnGoal");
		startAppInit.isCallBanner = true;
		UpdateGoal ();
	}

	void UpdateGoal(){
		currentGoal = Gamecontroller.cl.currentGoal;
		// Returns before goal or spriteHabitat is indexed; Update then hides the panel.
		if (currentGoal >= 7)
			return;
		goal = Gamecontroller.cl.goal [currentGoal];
		txtGoal.text = LanguageSetting.goal;
		txtReward.text = LanguageSetting.reWard;
		imgHabitat.sprite = spriteHabitat [currentGoal];
		txtUnlock.text = LanguageSetting.unlock;

		switch (currentGoal) {
		case 0:
			txtHabitat.text = LanguageSetting.seaHabitat;
			gem = 12;
			coin = 2000;
			break;

		case 1:
			txtHabitat.text = LanguageSetting.skyHabitat;
			gem = 22;
			coin = 5000;
			break;

		case 2:
			txtHabitat.text = LanguageSetting.marsHabitat;
			gem = 42;
			coin = 15000;
			break;

		case 3:
			txtHabitat.text = LanguageSetting.galaxyHabitat;
			gem = 82;
			coin = 45000;
			break;

		case 4:
			txtHabitat.text = LanguageSetting.fireHabitat;
			gem = 158;
			coin = 200000;
			break;

		case 5:
			txtHabitat.text = LanguageSetting.iceHabitat;
			gem = 300;
			coin = 1200000;
			break;

		case 6:
			txtHabitat.text = LanguageSetting.cometHabitat;
			gem = 1000;
			coin = 10000000;
			break;
		}
		txtGem.text = gem.ToString ();
		txtCoin.text = coin.ToString("N0");

		// Example: goal 5 gives A 1, B 0 and C 1. Two of three missions are done, so the bar fills
		// to about 0.667 and the text shows it as a whole percent.
		goalA = goal % 2;
		goalB = (goal / 2) % 2;
		goalC = (goal / 4) % 2;

		imgPercent.fillAmount = (goalA + goalB + goalC) / 3.0f;
		txtPercent.text = ((goalA + goalB + goalC) / 3.0f).ToString ("P0");

		Debug.Log ("GOAL:" + goal + " CURRENTGOAL:" + currentGoal);
		//set goal
		if(currentGoal == 0){
			SetGoal (item1, "pig", 1, 6, goalA,1);
			SetGoal (item2, "giraffe", 1, 4, goalB,2);
			SetGoal (item3, "elephant", 1, 4, goalC,3);
		}
		else if(currentGoal == 1){
			SetGoal (item1, "cow", 4, 6, goalA,1);
			SetGoal (item2, "dog", 4, 4, goalB,2);
			SetGoal (item3, "lion", 4, 4, goalC,3);
		}
		else if(currentGoal == 2){
			SetGoal (item1, "pig", 7, 6, goalA,1);
			SetGoal (item2, "giraffe", 7, 4, goalB,2);
			SetGoal (item3, "elephant", 7, 4, goalC,3);
		}
		else if(currentGoal == 3){
			SetGoal (item1, "cow", 10, 6, goalA,1);
			SetGoal (item2, "dog", 10, 4, goalB,2);
			SetGoal (item3, "lion", 10, 4, goalC,3);
		}
		else if(currentGoal == 4){
			SetGoal (item1, "pig", 13, 6, goalA,1);
			SetGoal (item2, "cat", 13, 2, goalB,2);
			SetGoal (item3, "elephant3", 13, 4, goalC,3);
		}
		else if(currentGoal == 5){
			SetGoal (item1, "cow", 16, 6, goalA,1);
			SetGoal (item2, "cat", 16, 4, goalB,2);
			SetGoal (item3, "lion", 16, 4, goalC,3);
		}
		else if(currentGoal == 6){
			SetGoal (item1, "elephant", 19, 4, goalA,1);
			SetGoal (item2, "cat", 19, 4, goalB,2);
			SetGoal (item3, "elephant3", 19, 4, goalC,3);
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// UpdateGoal draws nothing for stage 7 or more, so the panel is hidden instead.
		if (currentGoal >= 7)
			this.gameObject.SetActive (false);
	}

	void OnDisable(){
		startAppInit.isCallDestroyAds = true;
	}

	/// <summary>
	/// btn picks mission 1, 2 or 3. Any other value costs 0, sets no bit and only redraws the
	/// panel.
	/// </summary>
	public void Skip(int btn){
		int gembtn = 0;
		switch (btn) {
		case 1:
			gembtn = gembtn1;
			break;
		case 2:
			gembtn = gembtn2;
			break;
		case 3:
			gembtn = gembtn3;
			break;
		}
		if (Gamecontroller.cl.gem < gembtn) {
			this.gameObject.SetActive (false);
			Gamecontroller.cl.ui.DialogMoreGem ();
		} else {
			SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent ("BtnSkipGoal", (currentGoal+1).ToString (), "");
			Gamecontroller.cl.gem -= gembtn;
			// Adds the mission's bit value to the bitmask. For example, goal 3 plus mission 3
			// gives 7.
			if (btn == 1)
				Gamecontroller.cl.goal [currentGoal] += 1;
			else if (btn == 2)
				Gamecontroller.cl.goal [currentGoal] += 2;
			else if (btn == 3)
				Gamecontroller.cl.goal [currentGoal] += 4;
			//unlock new habitat
			if (Gamecontroller.cl.goal [currentGoal] == 7){
				// With all three bits set, the panel closes and UnlockHabitat gets the next stage
				// index. Otherwise UpdateGoal redraws the panel with new prices.
				this.gameObject.SetActive (false);
				Gamecontroller.cl.ui.UnlockHabitat (currentGoal + 1);
			}
			else
				UpdateGoal ();
		}
	}

	/// <summary>
	/// Counts listed animals with this name at lv currentGoal*3+3, for example 9 at stage 2. The
	/// count feeds both the row text and the skip price.
	/// </summary>
	int CountAnimal(string name){
		int count = 0;
		foreach (GameObject item in Gamecontroller.cl.listAnimal) {
			if (item.GetComponent<Animal>().name == name && item.GetComponent<Animal> ().lv == currentGoal * 3 + 3) {
				count += 1;
			}
		}
		return count;
	}

	/// <summary>
	/// Fills one mission row: the text on child 2, the skeleton on child 3, and the price and skip
	/// label under child 0. goal is the mission's bit: 0 shows child 0, and any other value shows
	/// child 1. mission picks the gembtn field that stores the price.
	/// </summary>
	void SetGoal(GameObject item, string name, int level, int number, int goal,int mission){
		string nameAnimal = string.Empty;
		int lv = 0;
		string nameHabitat = string.Empty;
		int level3 = (level - 1) / 3;
		switch (level3) {
		case 0:
			nameHabitat = LanguageSetting.petNameLand;
			break;
		case 1:
			nameHabitat = LanguageSetting.petNameSea;
			break;
		case 2:
			nameHabitat = LanguageSetting.petNameSky;
			break;
		case 3:
			nameHabitat = LanguageSetting.petNameMars;
			break;
		case 4:
			nameHabitat = LanguageSetting.petNameGalaxy;
			break;
		case 5:
			nameHabitat = LanguageSetting.petNameFire;
			break;
		case 6:
			nameHabitat = LanguageSetting.petNameIce;
			break;
		default:
			nameHabitat = LanguageSetting.petNameLand;
			break;
		}
		if (name == "pig") {
			nameAnimal = string.Format (LanguageSetting.goalText, number, LanguageSetting.namePig, CountAnimal(name), nameHabitat);
			// lv indexes listSkeletonData, with each species in its own block of Pet.maxlv
			// entries; cow at level 4 gets Pet.maxlv + 5. An unknown name leaves the text empty
			// and lv at 0.
			lv = level +1;
		}
		else if (name == "cow") {
			nameAnimal = string.Format (LanguageSetting.goalText, number, LanguageSetting.nameCow, CountAnimal(name), nameHabitat);
			lv = Pet.maxlv * 1 + level + 1;
		}
		else if (name == "lion") {
			nameAnimal = string.Format (LanguageSetting.goalText, number, LanguageSetting.nameMonster, CountAnimal(name), nameHabitat);
			lv = Pet.maxlv * 2 + level + 1;
		}
		else if (name == "elephant") {
			nameAnimal = string.Format (LanguageSetting.goalText, number, LanguageSetting.nameElephant, CountAnimal(name), nameHabitat);
			lv = Pet.maxlv * 3 + level + 1;
		}
		else if (name == "dog") {
			nameAnimal = string.Format (LanguageSetting.goalText, number, LanguageSetting.nameDog, CountAnimal(name), nameHabitat);
			lv = Pet.maxlv * 4 + level + 1;
		}
		else if (name == "giraffe") {
			nameAnimal = string.Format (LanguageSetting.goalText, number, LanguageSetting.nameGiraffe, CountAnimal(name), nameHabitat);
			lv = Pet.maxlv * 5 + level + 1;
		}
		else if (name == "cat") {
			nameAnimal = string.Format (LanguageSetting.goalText, number, LanguageSetting.nameCat, CountAnimal(name), nameHabitat);
			lv = Pet.maxlv * 6 + level + 1;
		}
		else if (name == "elephant3") {
			nameAnimal = string.Format (LanguageSetting.goalText, number, LanguageSetting.nameDragon, CountAnimal(name), nameHabitat);
			lv = Pet.maxlv * 9 + level + 1;
		}
		item.transform.GetChild (2).GetComponent<Text> ().text = nameAnimal;
		item.transform.GetChild (3).GetComponent<SkeletonAnimation> ().skeletonDataAsset = Gamecontroller.cl.listSkeletonData [lv];
		item.transform.GetChild (3).GetComponent<SkeletonAnimation> ().Reset ();
		Text gem = item.transform.GetChild (0).GetChild (1).GetChild (2).GetComponent<Text>();
		// level3 is reused here to hold the skip price.
		level3 = GetGemMission (currentGoal, CountAnimal (name), number);
		gem.text = level3.ToString();
		item.transform.GetChild (0).GetChild (1).GetChild (0).GetComponent<Text> ().text = LanguageSetting.skip;
		if (goal == 0) {
			item.transform.GetChild(0).gameObject.SetActive (true);
			item.transform.GetChild(1).gameObject.SetActive (false);
		} else {
			item.transform.GetChild(0).gameObject.SetActive (false);
			item.transform.GetChild(1).gameObject.SetActive (true);
		}

		switch (mission) {
			case 1:
				gembtn1 = GetGemMission (currentGoal, CountAnimal (name), number);
				break;
			case 2:
				gembtn2 = GetGemMission (currentGoal, CountAnimal (name), number);
				break;
			case 3:
				gembtn3 = GetGemMission (currentGoal, CountAnimal (name), number);
				break;
		}
	}

	/// <summary>
	/// The price falls with owned pets, using integer division. At stage 0, 3 of 6 pets gives 20 -
	/// 60/6 = 10, and 6 of 6 gives 0. Callers here pass number 2, 4 or 6, so the divisor is not
	/// zero.
	/// </summary>
	int GetGemMission(int _goal, int pet, int number){
		switch (_goal) {
		case 0:
			return 20 - 20 * pet / number;
		case 1:
			return 60 - 60 * pet / number;
		case 2:
			return 180 - 180 * pet / number;
		case 3:
			return 540 - 540 * pet / number;
		case 4:
			return 1600 - 1600 * pet / number;
		case 5:
			return 4800 - 4800 * pet / number;
		case 6:
			return 15000 - 15000 * pet / number;
		default:
			return 20 - 20 * pet / number;
		}
	}
}
