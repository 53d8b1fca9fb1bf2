/*
 * Drives a shop panel. Each buy button plays the click sound and passes an SKU to
 * GameBillingManager.purchase, and rewards arrive later through billing events. On the object
 * named GemsScrollView, the script also initializes Unity Ads. On each enable it asks the server
 * whether a rewarded video may be watched and enables the video button to match. ShowUnityAd shows
 * at most one video per allowance. A finished view plays a gem effect and tells the server to
 * block further videos.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GameSparks.Api.Requests;
public class store : MonoBehaviour {
	[SerializeField]
	string gameID = "YOUR_UNITY_ADS_GAME_ID";

	public Button videoAds_btn;
	public Button removeAds_btn;

	void Awake()
	{
		// Only the instance on GemsScrollView sets up ads; the second argument turns on test mode.
		if(this.gameObject.name=="GemsScrollView")
		{
			Advertisement.Initialize(gameID, true);
		}
	}
	/// <summary>
	/// Mirrors the server's isVisibleAdsVideo flag. ShowUnityAd requires it, and it is cleared once
	/// a video starts.
	/// </summary>
	bool viewedVideoTimes;
	void OnEnable()
	{
		if(this.gameObject.name=="GemsScrollView")
		{
			if(startAppInit.isremovead==true)
			{
				removeAds_btn.interactable=false;
			}
			// Asked again on every enable, so the video button reflects the server each time the
			// panel reopens.
			new LogEventRequest_IsVisibleAdsVideo().Send((response)=>{
				if(response.HasErrors){
					
				}else if(response.ScriptData.GetBoolean("isVisibleAdsVideo")!=null){
					viewedVideoTimes=(bool)response.ScriptData.GetBoolean("isVisibleAdsVideo");
					if(viewedVideoTimes==false)
					{
						videoAds_btn.interactable=false;
					}
					else
					{
						videoAds_btn.interactable=true;
					}
				}else{
					Debug.Log("not found!");
				}
			});
		}
	}
    

	public void ClickBuy100Gem ()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
		GameBillingManager.purchase(GameBillingManager.cowfish_buy100gem);
	}
	public void ClickBuy250Gem()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
        GameBillingManager.purchase(GameBillingManager.cowfish_buy250gem);
	}
	public void ClickBuy600Gem()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
        GameBillingManager.purchase(GameBillingManager.cowfish_buy600gem);
	}
	public void ClickBuy1500Gem()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
        GameBillingManager.purchase(GameBillingManager.cowfish_buy1500gem);
	}
	public void ClickBuy3500Gem()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
        GameBillingManager.purchase(GameBillingManager.cowfish_buy3500gem);
	}
	public void ClickRemoveAds()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
		// The purchase is skipped here too, even though OnEnable already disables the button once
		// ads are removed.
		if(startAppInit.isremovead==false)
		{
        	GameBillingManager.purchase(GameBillingManager.cowfish_removeads);
		}
	}

	public void ClickResetCoin()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
        GameBillingManager.purchase(GameBillingManager.cowfish_resetprice);
	}
	public void ClickBuy20kcoin ()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
		GameBillingManager.purchase(GameBillingManager.cowfish_buy20000coin);
	}
	public void ClickBuy100kcoin()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
        GameBillingManager.purchase(GameBillingManager.cowfish_buy100000coin);
	}
	public void ClickBuy250kcoin()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
        GameBillingManager.purchase(GameBillingManager.cowfish_buy250000coin);
	}
	public void ClickBuy1mcoin()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
        GameBillingManager.purchase(GameBillingManager.cowfish_buy1000000coin);
	}
	public void ClickBuy2m5coin()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
        GameBillingManager.purchase(GameBillingManager.cowfish_buy2500000coin);
	}
	public void ClickBuy5mcoin()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
        GameBillingManager.purchase(GameBillingManager.cowfish_buy5000000coin);
	}
	public void ClickBuy10mcoin()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
        GameBillingManager.purchase(GameBillingManager.cowfish_buy10000000coin);
	}
	public void ShowUnityAd (string zone = "")
	{
		// An empty zone is passed as null, so Unity Ads uses its default placement.
		if (string.Equals (zone, string.Empty))
			zone = null;
		
		ShowOptions options = new ShowOptions ();
		options.resultCallback = AdCallbackhandler;
		if(Advertisement.isReady(zone)&&viewedVideoTimes==true)
		{
			Advertisement.Show (zone, options);
			// Cleared at once, so a second call shows nothing until OnEnable asks the server
			// again.
			viewedVideoTimes=false;
		}
		 Debug.Log("ViewedVideoTimes: "+ viewedVideoTimes);
	}

	void AdCallbackhandler (ShowResult result) {
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("Ad Finished. Rewarding player...");
			// The effect position shifts 50 units right per Gamecontroller.cl.cote. For example,
			// cote 1 gives (45, -2.5, 0).
			Gamecontroller.cl.CreateEffect("gem",2,new Vector3(-5,-2.5f,0)+Vector3.right*50*Gamecontroller.cl.cote);
			// Only a finished view blocks further videos on the server; a failed block request is
			// shown on stt_log.
			new LogEventRequest_BlockAdsVideo().Send((response)=>{
				if(response.HasErrors){
					sparkscontroller.sp.stt_log.text="set failed!";
				}else{
		
				}
			});
			break;
		// Skipped and failed views only log, so the server still allows another video.
		case ShowResult.Skipped:
			Debug.Log ("Ad skipped. Son, I am dissapointed in you");
			break;
		case ShowResult.Failed:
			Debug.Log ("I swear this has never happened to me before");
			break;
		}
	}
}
