using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A floating amount ("+20 coin", "-1 energy") or message at a world position, rising and fading
/// for one second before it goes.
/// </summary>
public class EffectCoin : MonoBehaviour {
	public void SetValue (string type, long value, Vector3 position) {
		SetValue (type, (value > 0 ? "+" : "") + value + " " + type, position);
	}

	public void SetValue (string type, string text, Vector3 position) {
		transform.position = position;
		Text txt = GetComponentInChildren<Text> ();
		txt.text = text;
		StartCoroutine (Rise (txt));
	}

	IEnumerator Rise (Text txt) {
		float t = 0;
		while (t < 1) {
			t += Time.deltaTime;
			transform.Translate (Vector3.up * Time.deltaTime);
			txt.color = new Color (txt.color.r, txt.color.g, txt.color.b, 1 - t);
			yield return null;
		}
		Destroy (gameObject);
	}
}
