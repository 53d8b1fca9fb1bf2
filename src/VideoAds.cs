using UnityEngine;
using UnityEngine.Advertisements;

public class VideoAds : MonoBehaviour
{
	/// <summary>
	/// Static request flag polled every frame, so any script can ask for one ad. Update clears it
	/// before showing.
	/// </summary>
	public static bool callVideoAds = false;
	[SerializeField]
	string gameID = "YOUR_UNITY_ADS_GAME_ID";
	public static int coin;
	public static int gems;
	public static bool isEndVideosAds;
	
	void Start()
	{
		Advertisement.Initialize(gameID,true);

	}
	// Update is called once per frame
	void Update ()
	{
		if(callVideoAds){
			callVideoAds = false;
			ShowUnityAd(string.Empty);
		}
	}
	
	public void ShowUnityAd(string zone = "")
	{
		if(string.Equals(zone, string.Empty))
			zone = null; // If the empty string is passed in, change it to null
		
		// For more reference on show options, look here
		// http://unityads.unity3d.com/help/Advertisement%20API/csharp#ShowOptions
		ShowOptions so = new ShowOptions();
		so.resultCallback = AdCallbackhandler;
		
		// When no ad is ready nothing is shown and the callback never runs, so isEndVideosAds
		// keeps its value.
		if(Advertisement.isReady(zone))
		{
			Advertisement.Show(zone,so);
			
		}
	}
	public void CallPauseVideo(){
		// Players who removed ads or are in the tutorial get no ad.
		if (startAppInit.isremovead || Gamecontroller.cl.istutorial) {
						return;
				}
		ShowUnityAd(string.Empty);
	}
	void AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			// Son, I like you
			isEndVideosAds = true;
			break;
		case ShowResult.Skipped:
			Debug.Log("Ad skipped. Son, I am dissapointed in you"); 
			// Son, I am dissapointed in you
			break;
		case ShowResult.Failed:
			Debug.Log("I swear this has never happened to me before");
			// Son, I swear this has never happened to me before
			break;
		}
	}
}
