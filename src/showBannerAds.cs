using UnityEngine;

public class showBannerAds : MonoBehaviour
{
 /// <summary>
 /// Enabling asks startAppInit for a banner, and disabling asks it to destroy the ad.
 /// </summary>
 void OnEnable(){
		startAppInit.isCallBanner = true;
	}
	void OnDisable(){
	startAppInit.isCallDestroyAds = true;	
	}
}
