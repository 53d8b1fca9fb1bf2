/*
 * Runs the habitat-unlock reward panel. Unlock picks a coin and gem reward for a habitat number
 * and shows the panel, then OnEnable fills in its localized texts and spawns a particle.
 * ClaimReward pays out through Gamecontroller and hides the panel after 1.5 seconds. A finished
 * video ad doubles both rewards: Update applies this when the shared VideoAds end flag is raised
 * and shows the new value as a count that rises smoothly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class UnlockHabitat : MonoBehaviour {	
	public long coinReward;
	public int gemReward;
	float coinSmooth,gemSmooth;

	public Button videoAds;
	public Text txtTitle, txtContent, txtClamReward, txtReward,txtCoin,txtGem,txtWanna,txtSeeVideo;
	public GameObject particle;
	public void OnEnable(){
		startAppInit.isCallBanner = true;
		videoAds.interactable = false;
		if(Advertisement.IsReady()){
			videoAds.interactable = true;
		}
		// Places the particle 50 units left of the origin per habitat index, so cote 2 puts it at
		// x = -100. Parenting keeps that world position. Each enable adds one more instance.
		GameObject a = Instantiate(particle,(Gamecontroller.cl.cote * 50 * Vector3.left), Quaternion.identity) as GameObject;
		a.transform.parent = transform;
		videoAds.interactable = Advertisement.IsReady();
		txtTitle.text = LanguageSetting.unlockNewhabitat;
		if(Gamecontroller.cl.maxCote == 0){
			txtContent.text = LanguageSetting.newHabitat0Info;
		}else if(Gamecontroller.cl.maxCote == 1){
			txtContent.text = LanguageSetting.newHabitat1Info;
		}else if(Gamecontroller.cl.maxCote == 2){
			txtContent.text = LanguageSetting.newHabitat2Info;
		}else if(Gamecontroller.cl.maxCote == 3){
			txtContent.text = LanguageSetting.newHabitat3Info;
		}else if(Gamecontroller.cl.maxCote == 4){
			txtContent.text = LanguageSetting.newHabitat4Info;
		}else if(Gamecontroller.cl.maxCote == 5){
			txtContent.text = LanguageSetting.newHabitat5Info;
		}
		txtClamReward.text = LanguageSetting.clamReward;
		txtReward.text = LanguageSetting.reward2;
		txtCoin.text = coinReward.ToString();
		txtGem.text = gemReward.ToString();
		txtWanna.text = LanguageSetting.wanna;
		txtSeeVideo.text = LanguageSetting.seeThisVideo;
	}

	/// <summary>
	/// Habitats 1 to 7 each have their own reward, and any other number falls back to the habitat 1
	/// values. The smoothed values are set equal to the targets so the count does not climb when
	/// the panel appears. The fields must be set before SetActive, because OnEnable copies them
	/// into the texts.
	/// </summary>
	public void Unlock(int cote){
		switch(cote){
			case 1: coinReward = 2000; gemReward = 12;break;
			case 2: coinReward = 5000; gemReward = 22;break;
			case 3: coinReward = 15000; gemReward = 42;break;
			case 4: coinReward = 45000; gemReward = 82;break;
			case 5: coinReward = 200000; gemReward = 158;break;
			case 6: coinReward = 1200000; gemReward = 300;break;
			case 7: coinReward = 10000000; gemReward = 1000;break;
			default: coinReward = 2000; gemReward = 12;break;
		}
		coinSmooth = coinReward;
		gemSmooth = gemReward;
		gameObject.SetActive(true);
	}
	public void ClaimReward(){
		StartCoroutine (Disable ());
		Gamecontroller.cl.NewGoal ();
		Gamecontroller.cl.CreateEffect("coin",coinReward,transform.GetChild(3).GetChild(0).position + Vector3.down);
		Gamecontroller.cl.CreateEffect("gem",gemReward,transform.GetChild(3).GetChild(1).position + Vector3.down);
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Unlock Habitat ", (Gamecontroller.cl.maxCote + 1).ToString(), "");
	}
	public void VideoAdsbtn(){
		VideoAds. callVideoAds = true;
		videoAds.interactable = false;
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Unlock Habitat Video ads",(Gamecontroller.cl.maxCote + 1).ToString(), "");

}
	IEnumerator Disable(){	
		Gamecontroller.cl.pannelSkipEvent.SetActive(true);
		// The skip panel stays up for 1.5 seconds. The lines after SetActive(false) still run,
		// because a coroutine only halts at its next yield.
		yield return new WaitForSeconds (1.5f);
		Gamecontroller.cl.pannelSkipEvent.SetActive(false);
		gameObject.SetActive(false);
		startAppInit.isCallDestroyAds=true;
	}
	void Start () {
		
	}
	void Update () {
		// With t = deltaTime * 5, each frame closes that fraction of the gap, about 8% at 60 fps.
		// After coins double from 2000 to 4000, the next frame shows about 2,167.
		coinSmooth = Mathf.Lerp(coinSmooth, coinReward, Time.deltaTime * 5);
		gemSmooth = Mathf.Lerp(gemSmooth, gemReward, Time.deltaTime * 5);
		txtCoin.text = coinSmooth.ToString("N0");
		txtGem.text = gemSmooth.ToString("N0");
		// Clearing the flag right away means each finished ad doubles the reward only once.
		if(VideoAds.isEndVideosAds){
			coinReward *= 2;
			gemReward *= 2;
			VideoAds.isEndVideosAds = false;
		}
	}
}
