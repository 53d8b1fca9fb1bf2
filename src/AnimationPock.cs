using System.Collections;
using UnityEngine;

/// <summary>
/// A result star: hidden until its delay has passed, then it pops in with the effect.
/// </summary>
public class AnimationPock : MonoBehaviour {
	public void PlayAnimation (float delay, GameObject effect) {
		transform.localScale = Vector3.zero;
		StartCoroutine (Pock (delay, effect));
	}

	IEnumerator Pock (float delay, GameObject effect) {
		yield return new WaitForSeconds (delay);
		transform.localScale = new Vector3 (1, 1, 1);
		Instantiate (effect, transform.position, Quaternion.identity);
	}
}
