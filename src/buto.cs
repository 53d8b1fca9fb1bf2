/*
 * Empty behaviour whose Start and Update callbacks do nothing.
 */
using UnityEngine;
public class buto : MonoBehaviour
{
		void Start ()
		{
		
		}
		void Update ()
		{
		
		}
}
