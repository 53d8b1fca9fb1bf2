/*
 * Localizes an item's label on enable and passes invite button presses on to sparkscontroller.
 */
using UnityEngine;
using UnityEngine.UI;
public class langItemControl : MonoBehaviour
{
		public Text titleInput;
		public int type;
		void Start ()
		{
				
		}

		void OnEnable(){
				ChangeText ();
						
		}

		void ChangeText(){
		// Only type 0 sets text; any other type leaves the label as it is.
		if(type==0){
						titleInput.text = LanguageSetting.noFriendPlay;
						}
		}
		void Update ()
		{
		
		}	
		public void Call_Invite(){
		sparkscontroller.sp.Invite_friends_btn();
		}
}
