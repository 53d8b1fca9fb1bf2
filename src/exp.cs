/*
 * Flies an experience pickup to the experience display of the 50-unit section it spawned in, then
 * grants its value. Start rounds x/50 to a section: at x=70, (int)(1.4+0.5)=1. allExp is the total
 * value of pickups still in flight: SetValue adds to it, and arrival subtracts it and calls
 * CreateEffect.
 */
using UnityEngine;

public class exp : MonoBehaviour {
	public int cote;
	private Vector3 target;
	public GameObject expr;
	public int value;
	public static int allExp;
	private float distance;
	private float ease=3f;
	// Use this for initialization
	void Start () {
		cote =(int)( transform.position.x / 50 + 0.5f);
		transform.gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		target = UIControl.expPos + Vector3.right * 50 * cote;
		SoundManager.sm.Play (SoundManager.sm.exp);
		distance = Vector3.Distance (target, transform.position);
		// Speed is the starting distance plus 5 per second, so the flight takes about a second
		// however far it has to go.
		distance += 5;
	}
	public void SetValue(int _value){
		value = _value;
		allExp += value;
	}
	// Update is called once per frame
	void Update () {
		
		// The leftward drift each frame bends the path before MoveTowards pulls the pickup on
		// toward the target.
		transform.Translate (Vector3.left * Time.deltaTime);
		transform.position = Vector3.MoveTowards (transform.position, target, Time.deltaTime * distance);
		if (transform.position == target) {
			Instantiate (expr, transform.position, Quaternion.identity);
			Destroy (gameObject);
			allExp -= value;
			Gamecontroller.cl.CreateEffect ("exp", value, UIControl.expPos + Vector3.right * Gamecontroller.cl.cote * Pet.rangeCote);
		}
	}
}
