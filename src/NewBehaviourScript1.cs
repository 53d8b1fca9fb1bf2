using UnityEngine;

/// <summary>
/// Has no behaviour; its empty methods do nothing.
/// </summary>
public class NewBehaviourScript1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
