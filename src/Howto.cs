using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the Vietnamese or the other instruction page by the saved language.
/// </summary>
public class Howto : MonoBehaviour {
	public GameObject vn;
	public GameObject us;
	public Text howto;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		howto.text = LanguageSetting.howto;
		// Any value other than "VN", including an unset key, selects the us page.
		if (PlayerPrefs.GetString ("LANG") == "VN") {
			vn.SetActive (true);
			us.SetActive (false);
		} else {
			vn.SetActive (false);
			us.SetActive (true);
		}
	}
}
