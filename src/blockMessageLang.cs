using UnityEngine;

using UnityEngine.UI;

public class blockMessageLang : MonoBehaviour
{
	public Text ok, reset;
		// Use this for initialization
		void Start ()
		{
		
		}
	/// <summary>
	/// Set on every enable so the texts follow the current language.
	/// </summary>
	void OnEnable(){
		ok.text = LanguageSetting.reset;
		reset.text = LanguageSetting.blockMessage;
		}
		// Update is called once per frame
		void Update ()
		{
		
		}
}
