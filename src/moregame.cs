/*
 * Button handlers: three open store pages for other apps through Application.OpenURL, and TomCat
 * destroys the object this component sits on.
 */
using UnityEngine;

public class moregame : MonoBehaviour {

	public void Ninjump(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pellerex.spiderjump2");
	}
	public void FatHero(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pellerex.fatherosmash");
	}
	public void DeadSlash(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pellerex.deadslash");
	}
	public void TomCat(){
		Destroy (gameObject);
	}
}
