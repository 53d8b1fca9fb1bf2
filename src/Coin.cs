using UnityEngine;

/// <summary>
/// A dropped coin. It falls to the ground and waits there; collected by a tap or a dog, it flies to
/// the coin counter of its habitat and adds its value on arrival.
/// </summary>
public class Coin : MonoBehaviour {
	public int coin;
	bool iscollect;
	bool ishouse;
	Vector3 target;
	float distance;
	float speed = 3f;

	void Start () {
		ishouse = sparkscontroller.IsEnemyhome;
		target = UIControl.coinPos + Vector3.right * Pet.GetCote (transform.position.x) * Pet.rangeCote;
		distance = Vector3.Distance (target, transform.position) + 5;
	}

	void Update () {
		if (ishouse != sparkscontroller.IsEnemyhome) {
			Destroy (gameObject);
			return;
		}
		if (iscollect) {
			transform.position = Vector3.MoveTowards (transform.position, target, Time.deltaTime * distance);
			if (transform.position == target) {
				Gamecontroller.cl.coin = Gamecontroller.cl.coin + coin;
				Gamecontroller.cl.ui.CoinAM ();
				Destroy (gameObject);
				iscollect = false;
			}
		} else if (transform.position.y > -4) {
			transform.Translate (Vector3.down * Time.deltaTime * speed);
			if (transform.position.y <= -4) {
				transform.position = new Vector3 (transform.position.x, -4);
				if (Gamecontroller.cl.tutorials != 3) {
					Invoke ("Destroy6s", 6f);
				}
			}
		}
	}

	void Destroy6s () {
		if (!iscollect) {
			Destroy (gameObject);
		}
	}

	void OnMouseDown () {
		if (!sparkscontroller.IsEnemyhome && !Gamecontroller.cl.istutorial) {
			Collectcoin ();
		}
	}

	public void Collectcoin () {
		if (iscollect) {
			return;
		}
		iscollect = true;
		SoundManager.sm.PlayClip (SoundManager.sm.collectcoin);
		GetComponent<CircleCollider2D> ().enabled = false;
	}
}
