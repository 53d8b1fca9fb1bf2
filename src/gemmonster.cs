/*
 * Flies a gem pickup at 10 units per second to (1.6,5) in its own 50-unit section, then spawns
 * expr and calls GemAM. The gem counter rises in OnDestroy, so any destruction of the pickup adds
 * one gem, not only arrival.
 */
using UnityEngine;

public class gemmonster : MonoBehaviour {
	public int cote;
	private Vector3 target;
	public GameObject expr;
	// Use this for initialization
	void Start () {
		cote =(int)( transform.position.x / 50 + 0.5f);
		transform.gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		target = new Vector3(1.6f,5)+ Vector3.right * 50 * cote;
		SoundManager.sm.Play (SoundManager.sm.exp);
	}

	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.left * Time.deltaTime);
		transform.position = Vector3.MoveTowards (transform.position, target, Time.deltaTime *10);
		if (transform.position == target) {
			Instantiate (expr, transform.position, Quaternion.identity);

			Gamecontroller.cl.ui.GemAM ();
			Destroy (gameObject);
		}
	}
	void OnDestroy(){
		Gamecontroller.cl.gem++;
	}
}
