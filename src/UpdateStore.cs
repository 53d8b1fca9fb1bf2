/*
 * Localizes the shop each time it is shown and keeps its first three buttons in step with their
 * paired objects. OnEnable writes names, descriptions and titles by fixed child positions in the
 * animal, gem and coin lists. It then scales the gem and coin bonus amounts by a multiplier chosen
 * from Gamecontroller's maxCote. Update runs every frame and only changes button states, using the
 * obj and btn arrays as pairs and the enemy-home flag from sparkscontroller.
 */
using UnityEngine;
using UnityEngine.UI;
public class UpdateStore : MonoBehaviour {
	/// <summary>
	/// Paired by index with btn: Update reads obj[0] to obj[2] to set btn[0] to btn[2], so both
	/// arrays need at least three entries.
	/// </summary>
	public GameObject[] obj;
	public Button[] btn;
	/// <summary>
	/// Each list is read by child position only. An animal row holds its name at child 1 and its
	/// description at child 2. Gem and coin rows hold a title at child 1, another string at child 2
	/// and the bonus text at child 4. Reordering rows or children in the hierarchy changes which
	/// string lands where.
	/// </summary>
	public GameObject listBtnAnimal;
	public GameObject listBtnGem;
	public GameObject listBtnCoin;
	public Text txtpets,txtcoins,txtgems;


	/// <summary>
	/// Runs on every activation, so new values of the LanguageSetting strings appear the next time
	/// the shop is shown.
	/// </summary>
	void OnEnable () {
		listBtnAnimal.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = LanguageSetting.namePig;
		listBtnAnimal.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = LanguageSetting.pigInfo2;

		listBtnAnimal.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = LanguageSetting.nameCow;
		listBtnAnimal.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = LanguageSetting.cowInfo2;

		listBtnAnimal.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = LanguageSetting.nameMonster;
		listBtnAnimal.transform.GetChild(2).GetChild(2).GetComponent<Text>().text = LanguageSetting.monster2Info2;

		listBtnAnimal.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = LanguageSetting.nameElephant;
		listBtnAnimal.transform.GetChild(3).GetChild(2).GetComponent<Text>().text = LanguageSetting.elephantInfo2;

		listBtnAnimal.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = LanguageSetting.nameDog;
		listBtnAnimal.transform.GetChild(4).GetChild(2).GetComponent<Text>().text = LanguageSetting.dogInfo2;

		listBtnAnimal.transform.GetChild(5).GetChild(1).GetComponent<Text>().text = LanguageSetting.nameGiraffe;
		listBtnAnimal.transform.GetChild(5).GetChild(2).GetComponent<Text>().text = LanguageSetting.giraffeInfo2;

		listBtnAnimal.transform.GetChild(6).GetChild(1).GetComponent<Text>().text = LanguageSetting.nameCat;
		listBtnAnimal.transform.GetChild(6).GetChild(2).GetComponent<Text>().text = LanguageSetting.catInfo2;

		listBtnAnimal.transform.GetChild(7).GetChild(1).GetComponent<Text>().text = LanguageSetting.nameMonster2;
		listBtnAnimal.transform.GetChild(7).GetChild(2).GetComponent<Text>().text = LanguageSetting.monster2Info2;

		listBtnAnimal.transform.GetChild(8).GetChild(1).GetComponent<Text>().text = LanguageSetting.nameLion;
		listBtnAnimal.transform.GetChild(8).GetChild(2).GetComponent<Text>().text = LanguageSetting.lionInfo2;

		listBtnAnimal.transform.GetChild(9).GetChild(1).GetComponent<Text>().text = LanguageSetting.nameDragon;
		listBtnAnimal.transform.GetChild(9).GetChild(2).GetComponent<Text>().text = LanguageSetting.dragonInfo2;

		listBtnGem.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = LanguageSetting.gem1;
		listBtnGem.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = LanguageSetting.gem2;
		listBtnGem.transform.GetChild(2).GetChild(2).GetComponent<Text>().text = LanguageSetting.gem3;
		listBtnGem.transform.GetChild(3).GetChild(2).GetComponent<Text>().text = LanguageSetting.gem4;
		listBtnGem.transform.GetChild(4).GetChild(2).GetComponent<Text>().text = LanguageSetting.gem5;
		listBtnGem.transform.GetChild(5).GetChild(2).GetComponent<Text>().text = LanguageSetting.gem6;
		listBtnGem.transform.GetChild(6).GetChild(2).GetComponent<Text>().text = LanguageSetting.gem7;
		// Gem row 0 also has a child 3 that gets the free label. Rows 1 to 6 get titles in the
		// same row order as their child 2 strings above.
		listBtnGem.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = LanguageSetting.freeGem;
		listBtnGem.transform.GetChild(0).GetChild(3).GetComponent<Text>().text = LanguageSetting.free;
		listBtnGem.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = LanguageSetting.removeAds;
		listBtnGem.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = LanguageSetting.gems200;
		listBtnGem.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = LanguageSetting.gems500;
		listBtnGem.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = LanguageSetting.gems1200;
		listBtnGem.transform.GetChild(5).GetChild(1).GetComponent<Text>().text = LanguageSetting.gems3000;
		listBtnGem.transform.GetChild(6).GetChild(1).GetComponent<Text>().text = LanguageSetting.gems7000;

		listBtnCoin.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = LanguageSetting.coin1;
		listBtnCoin.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = LanguageSetting.coin2;
		listBtnCoin.transform.GetChild(2).GetChild(2).GetComponent<Text>().text = LanguageSetting.coin3;
		listBtnCoin.transform.GetChild(3).GetChild(2).GetComponent<Text>().text = LanguageSetting.coin4;
		listBtnCoin.transform.GetChild(4).GetChild(2).GetComponent<Text>().text = LanguageSetting.coin5;
		listBtnCoin.transform.GetChild(5).GetChild(2).GetComponent<Text>().text = LanguageSetting.coin6;
		listBtnCoin.transform.GetChild(6).GetChild(2).GetComponent<Text>().text = LanguageSetting.coin7;
		listBtnCoin.transform.GetChild(7).GetChild(2).GetComponent<Text>().text = LanguageSetting.coin8;
		// Coin row 0 gets only its child 2 string here; titles go to rows 1 to 7.
		listBtnCoin.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = LanguageSetting.coins20000;
		listBtnCoin.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = LanguageSetting.coins100000;
		listBtnCoin.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = LanguageSetting.coins250000;
		listBtnCoin.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = LanguageSetting.coins1000000;
		listBtnCoin.transform.GetChild(5).GetChild(1).GetComponent<Text>().text = LanguageSetting.coins2500000;
		listBtnCoin.transform.GetChild(6).GetChild(1).GetComponent<Text>().text = LanguageSetting.coins5000000;
		listBtnCoin.transform.GetChild(7).GetChild(1).GetComponent<Text>().text = LanguageSetting.coins10000000;

		txtcoins.text = LanguageSetting.coins;
		txtgems.text = LanguageSetting.gems;
		txtpets.text = LanguageSetting.pets;

		// Multiplier by maxCote: 0 gives 0.4, 1 gives 0.7, 2 gives 1.05, 3 gives 1.6, 4 gives 2.4,
		// 5 gives 3.25 and 6 gives 4.45. Any other value, such as 7 or a negative one, keeps the
		// starting 0.4.
		float a = 0.4f;
		if (Gamecontroller.cl.maxCote == 0)
		{
			a = 0.4f;
		}
		else if (Gamecontroller.cl.maxCote == 1)
		{
			a = 0.7f;
		}else if (Gamecontroller.cl.maxCote == 2)
		{
			a = 1.05f;
		}
		else if (Gamecontroller.cl.maxCote == 3)
		{
			a = 1.6f;
		}else if (Gamecontroller.cl.maxCote == 4)
		{
			a = 2.4f;
		}
		else if (Gamecontroller.cl.maxCote == 5)
		{
			a = 3.25f;
		}
		else if(Gamecontroller.cl.maxCote == 6)
		{
			a = 4.45f;
		}
		// Rounded, as the float product can fall just below the whole number, e.g. 1.05 * 200 = 209.99998.
		listBtnGem.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = "+" + Mathf.RoundToInt(a * 200) +" <color=#ffdd44ff>" + LanguageSetting.gems2 +"</color>";
		// For maxCote 3 this row reads +800 (1.6 × 500), followed by the gems2 word inside a
		// rich-text color tag. Gem rows 2 to 6 carry a bonus.
		listBtnGem.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = "+" + Mathf.RoundToInt(a * 500) +" <color=#ffdd44ff>" + LanguageSetting.gems2 +"</color>";
		listBtnGem.transform.GetChild(4).GetChild(4).GetComponent<Text>().text = "+" + Mathf.RoundToInt(a * 1200) +" <color=#ffdd44ff>" + LanguageSetting.gems2 +"</color>";
		listBtnGem.transform.GetChild(5).GetChild(4).GetComponent<Text>().text = "+" + Mathf.RoundToInt(a * 3000) +" <color=#ffdd44ff>" + LanguageSetting.gems2 +"</color>";
		listBtnGem.transform.GetChild(6).GetChild(4).GetComponent<Text>().text = "+" + Mathf.RoundToInt(a * 7000) +" <color=#ffdd44ff>" + LanguageSetting.gems2 +"</color>";

		// Coin bonuses skip RoundToInt because N0 already rounds to a whole number and adds group
		// separators from the current culture. For example, maxCote 2 gives 1.05 × 20000, shown as
		// 21,000. Rows 1 to 6 get a bonus here.
		listBtnCoin.transform.GetChild(1).GetChild(4).GetComponent<Text>().text = "+" + (a * 20000).ToString("N0") +" <color=#ffdd44ff>" + LanguageSetting.coins2 +"</color>";
		listBtnCoin.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = "+" + (a * 100000).ToString("N0") +" <color=#ffdd44ff>" + LanguageSetting.coins2 +"</color>";
		listBtnCoin.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = "+" + (a * 250000).ToString("N0") +" <color=#ffdd44ff>" + LanguageSetting.coins2 +"</color>";
		listBtnCoin.transform.GetChild(4).GetChild(4).GetComponent<Text>().text = "+" + (a * 1000000).ToString("N0") +" <color=#ffdd44ff>" + LanguageSetting.coins2 +"</color>";
		listBtnCoin.transform.GetChild(5).GetChild(4).GetComponent<Text>().text = "+" + (a * 2500000).ToString("N0") +" <color=#ffdd44ff>" + LanguageSetting.coins2 +"</color>";
		listBtnCoin.transform.GetChild(6).GetChild(4).GetComponent<Text>().text = "+" + (a * 5000000).ToString("N0") +" <color=#ffdd44ff>" + LanguageSetting.coins2 +"</color>";

	}
	/// <summary>
	/// Button i is clickable only while obj[i] is inactive. This is recomputed every frame, so any
	/// interactable value set elsewhere for these three buttons is overwritten on the next frame.
	/// </summary>
	void Update () {
		for(int i = 0; i < 3; i++){
			if(obj[i].activeSelf) {
				btn[i].interactable = false;
			}
			else {
				btn[i].interactable = true;
			}
		}
		// enabled switches the whole Button component off. So btn[0] ignores clicks while the
		// enemy is home, even though the loop above still sets its interactable flag.
		if(sparkscontroller.IsEnemyhome){
			btn[0].enabled = false;
		}
		else 	btn[0].enabled = true;
	}
}
