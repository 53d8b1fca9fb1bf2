/*
 * Runs a small "do you like the game" dialog: on enable it localizes every label and resets to the
 * question view, the YES and NO answers swap the question for one of two reply panels, and OK
 * opens a rating link and closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class likeGame : MonoBehaviour
{
	public Text txtLikeGame, txtIfYes, txtIfNo,txtYes,txtNo,txtOk1,txtOk2;

		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
		void OnEnable(){
		txtLikeGame.text = LanguageSetting.likeGame;
		txtIfYes.text = LanguageSetting.rating;
		txtIfNo.text = LanguageSetting.improve;
		txtNo.text = LanguageSetting.no;
		txtYes.text = LanguageSetting.yes;
		txtOk1.text = LanguageSetting.ok;
		txtOk2.text = LanguageSetting.ok;
		
		// Children 4 and 5 are the two reply panels and children 1 to 3 the question and its
		// buttons, so each opening starts from the question even after an earlier answer.
		transform.GetChild (4).gameObject.SetActive (false);
		transform.GetChild (5).gameObject.SetActive (false);
		transform.GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).gameObject.SetActive (true);
		transform.GetChild (3).gameObject.SetActive (true);
		}
		public void YES(){
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).gameObject.SetActive (false);
		transform.GetChild (3).gameObject.SetActive (false);
		// A yes shows reply panel 4, whose OK leads to the rating link.
		transform.GetChild (4).gameObject.SetActive (true);
		}
		public void NO(){
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).gameObject.SetActive (false);
		transform.GetChild (3).gameObject.SetActive (false);
		// A no shows reply panel 5 instead.
		transform.GetChild (5).gameObject.SetActive (true);
		}
		public void OK(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pellerex.hybridpets");
		gameObject.SetActive(false);
		}
}
