using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the objects of listObject one after another each time it is enabled.
/// </summary>
public class Animation : MonoBehaviour {
	public List<GameObject> listObject = new List<GameObject> ();

	public void OnEnable () {
		foreach (GameObject obj in listObject) {
			obj.SetActive (false);
		}
		StartCoroutine (Show ());
	}

	IEnumerator Show () {
		foreach (GameObject obj in listObject.ToArray ()) {
			yield return new WaitForSeconds (0.1f);
			if (obj != null) {
				obj.SetActive (true);
			}
		}
	}
}
