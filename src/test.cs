/*
 * Every frame, raycasts the UI event system at the mouse position and logs how many objects were
 * hit and each one's tag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class test : MonoBehaviour
{
	void Start () {

	}

	void Update ()
	{
		PointerEventData pointerEventData = new PointerEventData (EventSystem.current);
		pointerEventData.position = Input.mousePosition;
		// Create list to receive all results
		List<RaycastResult> raycastResults = new List<RaycastResult>();
		// Raycast it
		EventSystem.current.RaycastAll(pointerEventData, raycastResults);
		int count = raycastResults.Count;
		Debug.Log ("count:"+count+"|");
		foreach(RaycastResult rc in raycastResults)
		{
			Debug.Log("test touch:"+rc.gameObject.tag);
		}
	}

	/// <summary>
	/// Logs a fixed message and does nothing else.
	/// </summary>
	public void touchUI(){
		Debug.Log ("Ui touch!");
	}
}
