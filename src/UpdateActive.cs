/*
 * Each frame, sets target active exactly when obj itself is.
 */
using UnityEngine;

public class UpdateActive : MonoBehaviour {
	public GameObject target,obj;

	void Start () {
		
	}
	void Update () {
		target.SetActive(obj.activeSelf);
	}
}
