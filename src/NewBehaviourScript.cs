using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
    public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Follows the target, one unit along +z so it draws behind the target.
        transform.position = target.position + Vector3.forward;
	}
}
