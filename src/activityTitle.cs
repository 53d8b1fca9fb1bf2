/*
 * Fills the title with the localized activity string whenever the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class activityTitle : MonoBehaviour
{
	public Text title;
	void OnEnable(){
		title.text = LanguageSetting.activity;

	}
}
