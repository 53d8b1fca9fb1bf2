/*
 * Puts one localized label on this object's Text each time it is enabled, choosing the string by
 * idInput.
 */
using UnityEngine;
using UnityEngine.UI;
public class detectLANG : MonoBehaviour
{
	public int idInput;
	/// <summary>
	/// Running on every enable means a language change is picked up the next time the label is
	/// shown.
	/// </summary>
	void OnEnable(){
		if(idInput==0){
			transform.GetComponent<Text>().text = LanguageSetting.noActiveEntry;
		}else if(idInput==1){
			transform.GetComponent<Text>().text = LanguageSetting.gloBalLBbtntxt;
		}
		else if(idInput==2){
			transform.GetComponent<Text>().text =LanguageSetting.friendLBtabbtntxt;
		}
		else if(idInput==3){
			transform.GetComponent<Text>().text = LanguageSetting.nearByLBtabbtntxt;
		}
		else if(idInput==4){
			transform.GetComponent<Text>().text = LanguageSetting.enemy;
		}
		else if(idInput==5){
			transform.GetComponent<Text>().text = LanguageSetting.you;
		}
		else if(idInput==6){
			transform.GetComponent<Text>().text = LanguageSetting.invite;
		}
		else if(idInput==7){
			transform.GetComponent<Text>().text = LanguageSetting.inViteFriends;
		}
		else if(idInput==8){
			transform.GetComponent<Text>().text = LanguageSetting.getFreGemCoin;
		}
		else if(idInput==9){
			transform.GetComponent<Text>().text = LanguageSetting.changeName;
		}
		else if(idInput==10){
			transform.GetComponent<Text>().text = LanguageSetting.eventLBtabbtntxt;
		}
		else if(idInput==11){
			transform.GetComponent<Text>().text = LanguageSetting.eventNoEntrytxt;
		}	
		else{
			// Every idInput outside 0 to 11, including negative values, falls back to the
			// no-friend text.
			transform.GetComponent<Text>().text = LanguageSetting.noFriend;
		}	
	}
}
