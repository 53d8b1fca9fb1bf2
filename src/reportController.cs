/*
 * Lets the player type a report and send it through sparkscontroller, closing the panel
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
public class reportController : MonoBehaviour
{
		public InputField reportString;
		public Button post_btn;
	
	
	public void ReportGM(){
		sparkscontroller.sp.ReportGM(reportString.text);
		gameObject.SetActive(false);
	}
		
	
		// Update is called once per frame
		void Update ()
		{
		    // The post button turns on once the text reaches three characters; Update only ever
		    // enables it.
		    if(reportString.text.Length>=3){
			     if(!post_btn.IsInteractable()){
				   post_btn.interactable = true;
				      }
			  }
		}
}
