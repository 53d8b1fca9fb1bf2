using UnityEngine;
using UnityEngine.UI;

public class YouLost : MonoBehaviour
{
	public Text txtLost, txtReturn,txtMonsterLost;
		// Use this for initialization
		void Start ()
		{
		
		}
		/// <summary>
		/// Labels are filled on every enable, so a language change shows the next time.
		/// </summary>
		void OnEnable(){
		txtLost.text = LanguageSetting.youLost;
		txtReturn.text = LanguageSetting.return2;
		txtMonsterLost.text = LanguageSetting.monsterLost;
				
		}
		// Update is called once per frame
		void Update ()
		{
		
		}
}
