/*
 * Sets up an AdMob banner and interstitial, then shows them when other code sets the static
 * request flags, which Update polls and clears on the frame it sees them, so each request is
 * handled once. No ad is shown while isremovead is set or the game is in its tutorial.
 */
using UnityEngine;

public class startAppInit : MonoBehaviour {

	private const string MY_BANNERS_AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000000";
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "ca-app-pub-0000000000000000/1111111111";
	public static bool isCallBanner;
	public static bool isCallInterAds;
	GoogleMobileAdBanner banner2;

	public static bool isremovead;

	public static bool isCallDestroyAds;

	private bool initBanner;
	private float timebanner=120f;
	public static float time = 300f;

	void Start ()  {
		SA_Singleton<AndroidAdMobController>.instance.Init (MY_BANNERS_AD_UNIT_ID);
		SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID (MY_INTERSTISIALS_AD_UNIT_ID);
		// The first interstitial is only loaded 180 seconds after start.
		Invoke ("LoadInterAds", 180f);
		banner2=	SA_Singleton<AndroidAdMobController>.instance.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
		banner2.ShowOnLoad = false;
	}

	void LoadInterAds(){
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd ();
	}

	void Update() {
		time -= Time.deltaTime;
		if (isCallBanner) {
			isCallBanner = false;
			if (isremovead||Gamecontroller.cl.istutorial) {
				return;
			}
			if (banner2 != null) {
				if (banner2.IsLoaded) {
					banner2.Show ();
				}
			}
		}

		if (isCallInterAds) {
			isCallInterAds = false;
			if (isremovead||Gamecontroller.cl.istutorial) {
				return;
			}
			// Requests made before the shared 300-second countdown runs out are dropped; after a
			// show, the next interstitial loads 2 seconds later.
			if (time < 0f) {
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent ("ShowAds", "ShowAds", "ShowAds");
				time = 300f;
				SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd ();
				Invoke ("LoadInterAds", 2f);
			}
		}
		if (isCallDestroyAds) {
			isCallDestroyAds = false;
			banner2.Hide ();
		}
	}
}
