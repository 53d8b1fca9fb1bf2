/*
 * Each time this object is enabled, it clears the pet through Gamecontroller.cl, passing true.
 */
using GameSparks.Api.Messages;
using GameSparks.Api.Requests;
using GameSparks.Core;
using UnityEngine;
using UnityEngine.UI;

public class startconfig : MonoBehaviour
{
	void OnEnable () {
		Gamecontroller.cl.ClearPet (true);
		Debug.Log ("Clean pet!");
	}
}
