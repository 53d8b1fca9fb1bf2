using UnityEngine;

/// <summary>
/// Empty hooks, so the component does nothing on enable or per frame.
/// </summary>
public class noEntry : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
		
		}
	void OnEnable(){
	
		}
		// Update is called once per frame
		void Update ()
		{
		
		}
}
