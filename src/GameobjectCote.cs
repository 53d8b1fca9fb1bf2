/*
 * Inspector-set holder pairing an int cote with an effect object.
 */
using UnityEngine;

public class GameobjectCote : MonoBehaviour {
	public int cote;
	public GameObject effect;
}
