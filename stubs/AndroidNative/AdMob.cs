// Stand-in for the Android native plug-in's AdMob: a banner loads at once and Show/Hide flip its flag; interstitials load and show as a printed line.
using UnityEngine;

public enum GADBannerSize { SMART_BANNER }

public interface GoogleMobileAdBanner
{
	bool ShowOnLoad { get; set; }
	bool IsLoaded { get; }
	void Show();
	void Hide();
}

public class AndroidADBanner : GoogleMobileAdBanner
{
	public bool ShowOnLoad { get; set; }
	public bool IsLoaded => true;
	public bool IsVisible { get; private set; }

	public void Show()
	{
		if (!IsVisible)
			Debug.Log("Banner ad shown");
		IsVisible = true;
	}

	public void Hide()
	{
		if (IsVisible)
			Debug.Log("Banner ad hidden");
		IsVisible = false;
	}
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	bool interstitialLoaded;

	public void Init(string ad_unit_id) {}

	public void SetInterstisialsUnitID(string ad_unit_id) {}

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) => new AndroidADBanner();

	public void LoadInterstitialAd() { interstitialLoaded = true; }

	public void ShowInterstitialAd()
	{
		if (!interstitialLoaded)
			return;
		interstitialLoaded = false;
		Debug.Log("Interstitial ad shown");
	}
}
