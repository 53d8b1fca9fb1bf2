/*
 * Keeps a health bar hovering above an animal at a random height and fills its first child Image
 * with health over fullHealth. It destroys the bar when the animal is gone or after five seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour {
    
   public int health;
   public int fullHealth;
   public float timeDestroy;
   public Transform animal;
   float randup;
	// Use this for initialization
   Image healthBar;
	void Start () {
        timeDestroy = 5f;
        healthBar = transform.GetChild(0).GetComponent<Image>();
        randup =Random.Range(1.2f,2f);
	}
	
	// Update is called once per frame
	void Update () {
        if(animal == null)
        {
            Destroy(gameObject);
            return;
        }
        transform.position = animal.position + Vector3.up *randup;
        timeDestroy -= Time.deltaTime ;
        // The float cast avoids integer division, so 3 of 7 fills 0.43 rather than 0.
        healthBar.fillAmount =(float)health / fullHealth;
        if(timeDestroy < 0)
        {
            Destroy(gameObject);
        }
	}
}
