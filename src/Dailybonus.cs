using UnityEngine;

/// <summary>
/// The daily bonus panel: opens and credits the bonus coins.
/// </summary>
public class Dailybonus : MonoBehaviour {
	public void Active (int n) {
		gameObject.SetActive (true);
		Gamecontroller.cl.coin = Gamecontroller.cl.coin + n;
	}
}
