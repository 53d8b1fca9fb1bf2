using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Texts are set in OnEnable so a language change shows the next time the panel opens.
/// </summary>
public class UpdateGame : MonoBehaviour {
	public Text resetGame,ok;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable(){
		resetGame.text = LanguageSetting.UpdateAvaiable;
		ok.text = LanguageSetting.ok;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
