using UnityEngine;
using UnityEngine.UI;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
/// <summary>
/// Both Unity callbacks here have empty bodies, so this component adds no behaviour.
/// </summary>
public class Updatefriend : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
