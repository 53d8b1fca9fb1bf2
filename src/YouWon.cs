using UnityEngine;
using UnityEngine.UI;
public class YouWon : MonoBehaviour
{
	public Text txtWon,txtReturn,txtMonsterLost,txtReward,txtGemReward,txtCoinReward;
		// Use this for initialization
		void Start ()
		{
		
		}
		
		/// <summary>
		/// Filled on every enable. The gem and coin reward texts are not set here.
		/// </summary>
		void OnEnable(){
		txtWon.text = LanguageSetting.youWon;
		txtReturn.text = LanguageSetting.return2;
		txtMonsterLost.text = LanguageSetting.monsterLost;
		txtReward.text = LanguageSetting.reWard;
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}
}
