/*
 * Shows the new-hybrid reveal panel and lets the player share a screenshot of it. Each time the
 * panel is enabled, it fills its three labels from LanguageSetting and points the skeleton on its
 * fourth child at the entry n of the shared skeleton list. It then restarts that skeleton in a
 * slow "Idle" and spawns a particle effect on the panel. The share button starts ShareScreenshot
 * as a coroutine, and isProcessing keeps further presses from starting another capture while one
 * is under way.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.IO;
using System.Collections.Generic;

public class UpdateNewAnimal : MonoBehaviour {

	/// <summary>
	/// Index into Gamecontroller.cl.listSkeletonData, so it must be set before the panel is enabled
	/// and stay within that list's range.
	/// </summary>
	public int n;

	public SkeletonAnimation animation;

	public GameObject particle;

	public Text awesome, newhubrid,share;

	private bool isProcessing;

	void OnEnable(){
		awesome.text = LanguageSetting.awesome;
		newhubrid.text = LanguageSetting.newhybrid;
		share.text = LanguageSetting.share;
		// GetChild(3) is the fourth child, so the panel's hierarchy must keep the skeleton at that
		// index.
		animation = transform.GetChild (3).GetComponent<SkeletonAnimation> ();
		animation.skeletonDataAsset = Gamecontroller.cl.listSkeletonData [n];
		// Reset rebuilds the skeleton from the newly assigned data asset, so it has to follow the
		// asset swap and come before the animation name is set.
		animation.Reset ();
		animation.AnimationName = "Idle";
		animation.timeScale = 0.2f;
		// Vector3.down*-6f points six units up; parenting makes the effect follow the panel. A new
		// effect is created on every enable.
		GameObject eff = Instantiate(particle,transform.position+Vector3.down*-6f,Quaternion.identity) as GameObject;
		eff.transform.parent = transform;
	}

	public IEnumerator ShareScreenshot()
	{	isProcessing= true;

		// ReadPixels must run after the frame has finished rendering, hence the wait for the end
		// of the frame.
		yield return new WaitForEndOfFrame();

		Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenTexture.Apply();

		byte[] dataToSave = screenTexture.EncodeToPNG();
		Destroy(screenTexture);

		// The name carries the local time only to the second, so two captures within the same
		// second write to the same file.
		string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");

		File.WriteAllBytes(destination, dataToSave);

		if(!Application.isEditor)
		{
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"); 



			yield return new WaitForSeconds(0.2f);



			currentActivity.Call("startActivity", intentObject);
		}

		// The flag is cleared only here at the end, so the button stays inert for the whole
		// capture-and-share sequence.
		isProcessing = false;
	}


	public void ShareFB_Btn(){
		
		// The click sound plays even when a share is already running.
		SoundManager.sm.Play (SoundManager.sm.button);
		if (!isProcessing) {
			StartCoroutine (ShareScreenshot ());
		}
}




}
