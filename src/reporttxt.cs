/*
 * Sets this label to the report or contact string depending on the GameObject's name.
 */
using UnityEngine.UI;
using UnityEngine;

public class reporttxt : MonoBehaviour
{
	public Text report;
	
	void OnEnable ()
	{
		if(gameObject.name == "report"){
			report.text = LanguageSetting.Report_btn;
		}else{
			report.text = LanguageSetting.contactString;
		}
	}
}
