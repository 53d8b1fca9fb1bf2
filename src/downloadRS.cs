/*
 * Downloads an asset bundle from RSURL when sparkscontroller.canLoadRS is raised, publishing
 * progress in downLoadPerCent. On success it sets isloadingdDone and, one second later, calls
 * sparkscontroller.sp.skipAuthentext.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class downloadRS : MonoBehaviour {

	public SpriteRenderer[] Ground;
	public GameObject[] Ground_obj;
	public Material[] BgGroup_Mat;
	public static string RSURL;
	public static float downLoadPerCent = 0;
	public static bool isloadingdDone=false;

	void Update(){
		if (sparkscontroller.canLoadRS==true) {
			// Cleared before starting, so one raise starts one download.
			sparkscontroller.canLoadRS = false;
			StartCoroutine (GetData());
		}
	}

	IEnumerator GetData()
	{
	
			// The bundle is cached under version 26, and Unity reuses the cached copy while that
			// number is unchanged.
			WWW www = WWW.LoadFromCacheOrDownload(RSURL, 26);
			while (!www.isDone) {
				downLoadPerCent = www.progress;
            yield return null;
			}

			yield return www;

			// On error, isloadingdDone stays false and authentication is not continued.
			if (!string.IsNullOrEmpty(www.error))  //in case download fail
			{
	            Debug.Log(www.error);
				yield break;
			}
			var myLoadedAssetBundle =  www.assetBundle;
			if (www.isDone){
				isloadingdDone = true;
				Invoke("CallAuthen",1);
			}

	}

	void CallAuthen(){
		sparkscontroller.sp.skipAuthentext ();
	}


	Sprite GetSprite( AssetBundle asset,string nameTexture)
	{
		Texture2D tex = asset.Load(nameTexture,typeof(Texture2D)) as Texture2D;
		// Pivot at the centre, 100 pixels per unit.
		Sprite a=Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(0.5f,0.5f),100);
		return a;
	}

}
