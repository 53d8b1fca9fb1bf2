/*
 * Turns one Animal into panel text and artwork: names and habitats come from LanguageSetting,
 * earnings and growth time from Pet, and the skeleton asset from Gamecontroller.cl.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pet info panel. Children: 0 name, 1 level, 2 habitat, 3 coins per minute, 4 time to grow,
/// 5 the pet's skeleton.
/// </summary>
public class Animalinfo : MonoBehaviour {
	public void SetAnimalInfo (Animal animal) {
		string[] habitats = { LanguageSetting.petNameLand, LanguageSetting.petNameSea, LanguageSetting.petNameSky, LanguageSetting.petNameMars, LanguageSetting.petNameGalaxy, LanguageSetting.petNameFire, LanguageSetting.petNameIce };
		// Keys are Animal.name values, and an unlisted name throws KeyNotFoundException. Keys and
		// labels differ: "lion" shows nameMonster.
		Dictionary<string, string> names = new Dictionary<string, string> {
			{ "pig", LanguageSetting.namePig }, { "cow", LanguageSetting.nameCow }, { "lion", LanguageSetting.nameMonster }, { "elephant", LanguageSetting.nameElephant },
			{ "dog", LanguageSetting.nameDog }, { "giraffe", LanguageSetting.nameGiraffe }, { "cat", LanguageSetting.nameCat }, { "lion2", LanguageSetting.nameMonster2 },
			{ "elephant2", LanguageSetting.nameLion }, { "elephant3", LanguageSetting.nameDragon }
		};
		transform.GetChild (0).GetComponent<Text> ().text = names [animal.name];
		transform.GetChild (1).GetComponent<Text> ().text = "LEVEL " + animal.lv;
		// Three levels per habitat, wrapping after seven: level 4 gives 3 / 3 % 7 = 1, Sea; level
		// 22 gives 7 % 7 = 0, Land.
		transform.GetChild (2).GetComponent<Text> ().text = habitats [(animal.lv - 1) / 3 % habitats.Length];
		// N0 groups digits by the current culture, not by the ChangeLang choice.
		transform.GetChild (3).GetComponent<Text> ().text = Pet.GetCps (animal.name, animal.lv).ToString ("N0");
		transform.GetChild (4).GetComponent<Text> ().text = Pet.GetTimeEvolution (animal.lv, animal.name) + "s";
		SkeletonAnimation skeleton = transform.GetChild (5).GetComponent<SkeletonAnimation> ();
		skeleton.skeletonDataAsset = Gamecontroller.cl.GetSkeletonDataAsset (animal.name, animal.lv);
		// Reset rebuilds from the new asset before Idle is set.
		skeleton.Reset ();
		skeleton.AnimationName = "Idle";
	}
}
