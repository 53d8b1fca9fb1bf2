/*
 * Stores the third child's transform on each enable; Update does nothing.
 */
using UnityEngine;

public class UpdateAnimalMature : MonoBehaviour {
	private Transform parentTransform;
	public GameObject sheepanimal;
	void OnEnable () {
		parentTransform = transform.GetChild(2).transform;
	}
	void Update () {
	}
}
