using UnityEngine;

/// <summary>
/// The tutorial's highlight. It follows its target, and a tap on it (or on the Next button and the
/// intro panel, which carry it too) lets the waiting tutorial step go on.
/// </summary>
public class DrawCicle : MonoBehaviour {
	public Transform target;
	public GameObject friendItem;

	void Update () {
		if (target != null) {
			transform.position = target.position;
		}
	}

	void OnMouseDown () {
		Click ();
	}

	public void Click () {
		Gamecontroller.cl.waitClick = true;
	}
}
