using UnityEngine;

/// <summary>
/// A row of the warehouse: a stolen pet kind, its level and how many are held. The rows go when
/// the warehouse closes, so the next opening lists the pets afresh.
/// </summary>
public class AnimalSteal : MonoBehaviour {
	public int lv;
	public int count;

	void OnDisable () {
		if (!transform.parent.gameObject.activeInHierarchy) {
			Destroy (gameObject);
		}
	}
}
