using UnityEngine;

public class Growup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseUp()
    {
        // Relies on this object sitting two levels below the Animal it grows; moving it in the
        // hierarchy breaks the lookup.
        transform.parent.parent.GetComponent<Animal>().Grow();
    }
}
