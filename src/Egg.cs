using UnityEngine;

/// <summary>
/// The egg the fusion machine drops, named after the pet it holds. A tap hatches it: the
/// congratulation panel shows the new pet and the camera moves to its habitat.
/// </summary>
public class Egg : MonoBehaviour {
	public int lv;

	void OnMouseDown () {
		SoundManager.sm.Play (SoundManager.sm.egg);
		Gamecontroller.cl.hybridmachine [(lv - 2) / 3].img.gameObject.SetActive (false);
		Gamecontroller.cl.cote = (lv - 1) / 3;
		Gamecontroller.cl.NewAnimal (System.Array.IndexOf (Gamecontroller.cl.listSkeletonData, Gamecontroller.cl.GetSkeletonDataAsset (name, lv)));
		Destroy (gameObject);
	}
}
