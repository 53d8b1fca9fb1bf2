using UnityEngine;

public class AnimalSteal : MonoBehaviour {
	public int lv;
	public int count;
}
