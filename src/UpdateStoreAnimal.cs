/*
 * Each frame, rewrites the store's ten price labels from Pet.Getprice, formatted through
 * Gamecontroller.ConvertString. Indices 0 to 9 are tied to fixed pet names, so the price array
 * must hold at least ten Texts in that order. The button array is not used here.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateStoreAnimal : MonoBehaviour {

	public Button[] button;
	public Text[] price;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Because prices are read again every frame, a change in Pet.Getprice shows up at once
		// without any notification.
		price [0].text = Gamecontroller.ConvertString (Pet.Getprice("pig"));
		price [1].text = Gamecontroller.ConvertString (Pet.Getprice ("cow"));
		price [2].text = Gamecontroller.ConvertString (Pet.Getprice ("lion"));
		price [3].text = Gamecontroller.ConvertString (Pet.Getprice ("elephant"));
		price [4].text = Gamecontroller.ConvertString (Pet.Getprice ("dog"));
		price [5].text = Gamecontroller.ConvertString (Pet.Getprice ("giraffe"));

		price [6].text = Gamecontroller.ConvertString (Pet.Getprice ("cat"));
		price [7].text = Gamecontroller.ConvertString (Pet.Getprice ("lion2"));
		price [8].text = Gamecontroller.ConvertString (Pet.Getprice ("elephant2"));
		price [9].text = Gamecontroller.ConvertString (Pet.Getprice ("elephant3"));
	}
}
