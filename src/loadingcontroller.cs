/*
 * Loading screen that pauses the game, then reports connection, version check, download progress
 * and authentication in its status text each frame. Enabling and disabling it plays a closing or
 * opening cloud animation with sound and a fish effect, but only when child 1's Image is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class loadingcontroller : MonoBehaviour
{
		public Animator AMcontroller;
		Text statustxt;
		public Image progress_img;
		bool createloading;
		public GameObject fisheff;
		GameObject fisheffinstiate;
		int blockeff;
		void Start ()
		{
				statustxt = GetComponentInChildren<Text> ();
				// Marks the game paused as soon as the loading screen starts.
				Gamecontroller.cl.ispause = true;
		}
	
		// Update is called once per frame
		void Update ()
		{
		
				if (GameSparks.Core.GS.Available) {
			
						// Order matters: the version check comes before download progress, and a
						// finished download skips straight to the authentication message.
						if (!sparkscontroller.CheckVersion) {
								statustxt.text = "Checking version...";
						} 
						else if(downloadRS.isloadingdDone){
								progress_img.transform.parent.gameObject.SetActive(false);
				    			statustxt.text = "Authentication...";
						}
						else {
								
								if (downloadRS.downLoadPerCent != 0) {
										// A fraction of 0.4567 becomes 45.67 and shows as "45.67
										// %".
										float a = downloadRS.downLoadPerCent * 100;
										statustxt.text = System.Math.Round (a, 2).ToString () + " %";

										progress_img.transform.parent.gameObject.SetActive(true);
								}
	
								progress_img.fillAmount = downloadRS.downLoadPerCent;
								// A full bar hides the progress display and moves on to the
								// authentication message.
								if (progress_img.fillAmount == 1) {
										progress_img.transform.parent.gameObject.SetActive(false);
										statustxt.text = "Authentication...";
								}
						}
				} else {
						statustxt.text = "Connecting to server...";
				}

		}
		void OnDisable ()
		{
				statustxt.enabled = false;

				// The cloud transition runs only when child 1's Image is disabled, matching the
				// same check in OnEnable.
				if (!transform.GetChild (1).GetComponent<Image> ().enabled) {
						AMcontroller.SetTrigger ("Open");
						SoundManager.sm.Play (SoundManager.sm.openCloud);
						Destroy (fisheffinstiate); 
				}	
		}
		void OnEnable ()
		{

				if (!transform.GetChild (1).GetComponent<Image> ().enabled) {
						AMcontroller.SetTrigger ("Close");
						SoundManager.sm.Play (SoundManager.sm.closeCloud);
						// The effect is offset sideways by 50 units per unit of cote, so a cote of
						// 2 places it at x 104.
						fisheffinstiate = Instantiate (fisheff, new Vector3 (4, -4, 0) + Vector3.right * 50 * Gamecontroller.cl.cote, Quaternion.identity) as GameObject; 
				}

		
		}
}
