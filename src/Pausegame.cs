using UnityEngine;

/// <summary>
/// Keeps the game paused for as long as this object is active.
/// </summary>
public class Pausegame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(Gamecontroller.cl.ispause == false)
        {
            // Re-asserts pause every frame in case other code clears it while this is enabled.
            Gamecontroller.cl.ispause = true;
        }
	}
    void OnEnable()
    {
        Gamecontroller.cl.ispause = true;
    }
    void OnDisable()
    {
        // Unpauses on disable whether or not anything else still wants the pause.
        Gamecontroller.cl.ispause = false;
    }
}
