/*
 * Shows the attack timer and gem cost every frame. Fight swaps listobject 0, 2 and 3 for 4, and
 * Cancle swaps them back.
 */
using UnityEngine;
using UnityEngine.UI;
public class UpdateFight : MonoBehaviour {
	public GameObject[] listobject;
	public Text text;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		text.text = sparkscontroller.attackableTime.ToString();
		transform.GetChild(4).GetComponent<Text>().text = GameSetting.GetGemAttack().ToString();
	}
	public void Fight(){
		// With too few gems nothing changes, and neither method touches index 1.
		if(Gamecontroller.cl.gem < GameSetting.GetGemAttack()) return;
		listobject[0].SetActive(false);
		listobject[2].SetActive(false);
		listobject[3].SetActive(false);
		listobject[4].SetActive(true);
	}
	public void Cancle(){
		listobject[0].SetActive(true);
		listobject[2].SetActive(true);
		listobject[3].SetActive(true);
		listobject[4].SetActive(false);
	}
}
