/*
 * Drives a hostile creature that hunts the player's animals, can be tapped or hit to death, and
 * leaves on its own. Each unpaused frame it checks that sparkscontroller.IsEnemyhome still matches
 * the value captured at Start and refreshes its health bar. It then picks a target, preferring the
 * nearest elephant within 15 units over other animals, and once delay has run out walks to it and
 * attacks. Elephants are struck through TakeDame; other animals are either drawn in by the
 * AnimationAttack coroutine (enemy-home mode) or removed at an experience cost. Once draw is set
 * it walks to a home point and destroys itself.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class Wolf : MonoBehaviour {

	public string name;
	/// <summary>
	/// Starting health; Start copies it into fullhealth for the health bar.
	/// </summary>
	public int health=20;
	public int dame;
	public int fullhealth;
	/// <summary>
	/// Chase speed in units per second; Update sets it to 0 while tutorial step 3 is active.
	/// </summary>
	private float speed=1.5f;
	public GameObject objHealth;
	private SkeletonAnimation animation;
	public GameObject efftap;
	public GameObject effattack;
	public GameObject fight;
	public float timeScaledie=0.2f;
	public float timeScaleidle=0.5f;
	public float timeScalehit =1f;
	private AudioSource soundtap,soundattack;
	public GameObject monsdead;
	public GameObject eledead;
	public int lv;
	/// <summary>
	/// IsEnemyhome as captured at Start; if the live flag differs later, the creature destroys
	/// itself after one second.
	/// </summary>
	private bool ishouse;
	private bool die;
	public GameObject exp;
	public GameObject gem;
	/// <summary>
	/// Countdown in seconds, lowered every unpaused frame; moving and attacking wait until it
	/// reaches zero, and hits and attacks push it back up to 0.5 or 1.
	/// </summary>
	private float delay=0.5f;
	/// <summary>
	/// When true, the creature ignores combat and walks to its home point, where it is destroyed.
	/// </summary>
	public bool draw;
	/// <summary>
	/// Static, so shared by every Wolf and reset to 0 whenever any Wolf starts.
	/// </summary>
	public static int count = 0;
	public GameObject absorbEff;
	private Vector3 gohome;

	private GameObject target;
	/// <summary>
	/// True while AnimationAttack runs; Update then stops after the health bar refresh, so the
	/// creature neither retargets nor moves.
	/// </summary>
	public bool isbusy;
	private GameObject particle,healthbar;
	// Use this for initialization
	void Start () {
		if (!Gamecontroller.cl.istutorial) {
			// Outside the tutorial the creature is removed after 60 seconds whatever it is doing.
			Destroy (gameObject, 60f);
		}
		count = 0;
		animation = transform.GetChild (0).gameObject.GetComponent <SkeletonAnimation>();
		fullhealth = health;
		ishouse = sparkscontroller.IsEnemyhome;
	}
	void OnDestroy(){
		// Dropping it from both shared lists keeps the loops over those lists from reaching a
		// destroyed object.
		Gamecontroller.cl.listMonsterHome.Remove (gameObject);
		Gamecontroller.cl.listMonster2.Remove (gameObject);
	}
	// Update is called once per frame
	void Update () {
		if (Gamecontroller.cl.tutorials == 3) {
			speed = 0;
		}
		if (Gamecontroller.cl.ispause) {
			return;
		}
		if (ishouse != sparkscontroller.IsEnemyhome) {
			Destroy (gameObject,1f);
			return;
		}
		Gamecontroller.cl.timer.GetComponent<Timer> ().SetTime (0f);
		delay -= Time.deltaTime;
		if (draw) {
			animation.AnimationName = "Walk";
			// The x offset snaps to the 50-unit section the creature stands in: at x=60,
			// (int)(85/50)=1 gives (38,-8); at x=20, (int)(45/50)=0 gives (-12,-8).
			gohome = new Vector3 (-12f, -8f) + Vector3.right *(int) ((transform.position.x + 25) / 50)* 50f;
			transform.position = Vector3.MoveTowards (transform.position, gohome, Time.deltaTime * 2f);
			// MoveTowards lands exactly on the goal once it is within one step, so the equality
			// test does end the walk.
			if (transform.position == gohome) {
				Destroy (gameObject);
			}
			transform.localScale = new Vector3 (-1f, 1f, 1f);
			return;
		}
		// Death spans two frames: the first records the loss, disables the collider, retargets the
		// elephants and starts "Die"; the next frame, with die set, destroys the object.
		if (health <= 0) {
			if (animation.AnimationName != "Die"&&!die) {
				
				if(sparkscontroller.IsEnemyhome){
					Gamecontroller.cl.RemovePet (name, lv);
					if(name =="lion"){
						// Lions are stored as lv and all others as lv+Pet.maxlv, so both kinds
						// share one list without their levels overlapping.
						Gamecontroller.cl.listMonsterDie.Add(lv);
					}else{
						Gamecontroller.cl.listMonsterDie.Add (lv + Pet.maxlv);
					}
				}else{
					Instantiate (gem, transform.position, Quaternion.identity);
				}
				SoundManager.sm.Play (SoundManager.sm.monsterDie);
				GetComponent<CircleCollider2D> ().enabled = false;
				// Every elephant is switched out of attack mode and pointed at this dying
				// creature's transform.
				foreach (GameObject elephant in Gamecontroller.cl.listAnimal) {
					if (elephant.GetComponent<Animal> ().name == "elephant" || elephant.GetComponent<Animal> ().name == "elephant2" || elephant.GetComponent<Animal> ().name == "elephant3" ) {
						elephant.GetComponent<Animal> ().isattack = false;
						elephant.GetComponent<Animal> ().target = transform;

					}
				}
				animation.loop = false;
				animation.timeScale = timeScaledie;
				animation.AnimationName = "Die";
				die = true;
			} else if (die) {
				
				Destroy (gameObject);
			}
			Destroy (healthbar);
			return;
		}
		// The bar is created on first need under the canvas; every frame after that its health
		// values are refreshed and timeDestroy is set back to 5.
		if (healthbar == null) {
			healthbar = Instantiate (objHealth) as GameObject;
			healthbar.transform.parent = Gamecontroller.cl.canvas.transform;
			healthbar.transform.localScale = new Vector3 (1, 2, 1);
			healthbar.GetComponent<Health> ().animal = transform;
			healthbar.GetComponent<Health> ().timeDestroy = 5f;
			healthbar.GetComponent<Health> ().health = health;
			healthbar.GetComponent<Health> ().fullHealth = fullhealth;
		} else {
			healthbar.GetComponent<Health> ().timeDestroy = 5f;
			healthbar.GetComponent<Health> ().health = health;
			healthbar.GetComponent<Health> ().fullHealth = fullhealth;
		}
		if (isbusy)
			return;


		// Each elephant within 15 units is pulled onto this creature: one that is idle or has no
		// target takes it directly, while an attacking one switches only if this creature is
		// nearer than its current target. The creature keeps the nearest such elephant as its own
		// target.
		foreach (GameObject elephant in Gamecontroller.cl.listAnimal) {
			if (elephant.GetComponent<Animal> ().name == "elephant" || elephant.GetComponent<Animal> ().name == "elephant2" || elephant.GetComponent<Animal> ().name == "elephant3" ) {
				if (Vector3.Distance (transform.position, elephant.transform.position) < 15f) {
					if (elephant.GetComponent<Animal> ().isattack && elephant.GetComponent<Animal>().target!=null) {
						if (Vector3.Distance (elephant.transform.position, transform.position) < Vector3.Distance (elephant.transform.position, elephant.GetComponent<Animal> ().target.position)) {
							elephant.GetComponent<Animal> ().target = transform;
						}
					} else {
						elephant.GetComponent<Animal> ().isattack = true;
						elephant.GetComponent<Animal> ().target = transform;

					}

					if (target == null) {
						target = elephant;
					} else if (Vector3.Distance (transform.position, target.transform.position) > Vector3.Distance (transform.position, elephant.transform.position)) {
						target = elephant;
					}
				}
			}
		}
		// With no elephant nearby, enemy-home mode picks the nearest animal within 15 units that
		// is neither "lion" nor "lion2".
		if (target == null) {
			if (sparkscontroller.IsEnemyhome) {
				foreach (GameObject ele in Gamecontroller.cl.listAnimal) {
					if (ele.GetComponent<Animal> ().name != "lion" && ele.GetComponent<Animal> ().name != "lion2") {
						if (target == null && Vector3.Distance (transform.position, ele.transform.position) < 15f) {
							target = ele;
						}
						else if(target == null)
						{
							continue;
						}
						if (Vector3.Distance (transform.position, target.transform.position) > Vector3.Distance (transform.position, ele.transform.position)) {
							target = ele;
						}
					}
				}
				if (target != null) {
					// count rises once per frame for each creature that finds a target here; when
					// the shared total is exactly 3, every creature in listMonster2 that is
					// neither busy nor holding a target gets draw set.
					count++;
					if (count == 3) {
						foreach (GameObject mons in Gamecontroller.cl.listMonster2) {
							if (!mons.GetComponent<Wolf> ().isbusy && mons.GetComponent<Wolf> ().target == null)
								mons.GetComponent<Wolf> ().draw = true;
						}
					}
				}
			} else {
				
				// Outside enemy-home mode, the nearest animal of any kind within 15 units becomes
				// the target.
				foreach (GameObject ele in Gamecontroller.cl.listAnimal) {
					if (!sparkscontroller.IsEnemyhome ||(ele.GetComponent<Animal> ().name != "lion" && ele.GetComponent<Animal> ().name != "lion")) {
						if (target == null && Vector3.Distance (transform.position, ele.transform.position) < 15f) {
							target = ele;
						}
						else if(target == null)
						{
							continue;
						}
						if (Vector3.Distance (transform.position, target.transform.position) > Vector3.Distance (transform.position, ele.transform.position)) {
							target = ele;
						}
					}

				}
			}
		}
		// Nothing in reach, so the creature leaves.
		if (target == null) {
			draw = true;
		}
		if (delay > 0)
			return;

		// With no animals left at all it stands in "Idle" instead.
		if (Gamecontroller.cl.listAnimal.Count <= 0) {
			if (animation.AnimationName != "Idle") {
				animation.AnimationName = "Idle";
				animation.timeScale = timeScaleidle;
				
			}
			return;
		}
		if (animation.AnimationName != "Walk") {
			animation.AnimationName = "Walk";
		}
		if (target == null)
			return;
		// It chases only within 15 units and aims one unit to the near side of the target,
		// flipping its scale to face it.
		if(Vector3.Distance(transform.position,target.transform.position)<15f)
		if (target.transform.position.x > transform.position.x) {
			transform.position = Vector3.MoveTowards (transform.position, target.transform.position + Vector3.left, Time.deltaTime * speed);
			transform.localScale = new Vector3 (1, 1, 1);
		} else {
				transform.position = Vector3.MoveTowards (transform.position, target.transform.position + Vector3.right, Time.deltaTime * speed);
			transform.localScale = new Vector3 (-1, 1, 1);
		}

		// Contact means standing within one unit of either side point of the target.
		if(Vector3.Distance(transform.position,target.transform.position+Vector3.left)<1f||Vector3.Distance(transform.position,target.transform.position+Vector3.right)<1f)
		{
			if (target.GetComponent<Animal> ().name == "elephant"|| target.GetComponent<Animal> ().name == "elephant2"|| target.GetComponent<Animal> ().name == "elephant3") {
				target.GetComponent<Animal>().TakeDame (dame);
				print ("take dame");
				animation.state.SetAnimation (1, "Attack", false);
					Instantiate (fight, transform.position + new Vector3 (0, 1), Quaternion.identity);
				SoundManager.sm.Play (SoundManager.sm.monster);
				// A delay of 1 limits elephant hits to about one per second.
				delay = 1f;
			} else {
				if (sparkscontroller.IsEnemyhome) {
					StartCoroutine (AnimationAttack (target.GetComponent<Animal>()));


				} else {
					if (!Gamecontroller.cl.istutorial) {
						animation.state.SetAnimation (1, "Attack", false);
						Gamecontroller.cl.listAnimal.Remove (target);
						string b = string.Empty;
						// (lv-1)/3 groups levels in threes: lv 1 to 3 gives 0 (land text), 4 to 6
						// gives 1, and so on to 19 to 21 giving 6; higher levels leave b empty.
						if ((target.GetComponent<Animal> ().lv - 1) / 3 == 0) {
							b = LanguageSetting.petLandDie;
						} else if ((target.GetComponent<Animal> ().lv - 1) / 3 == 1) {
							b = LanguageSetting.petSeaDie;
						} else if ((target.GetComponent<Animal> ().lv - 1) / 3 == 2) {
							b = LanguageSetting.petSkyDie;
						} else if ((target.GetComponent<Animal> ().lv - 1) / 3 == 3) {
							b = LanguageSetting.petMarsDie;
						} else if ((target.GetComponent<Animal> ().lv - 1) / 3 == 4) {
							b = LanguageSetting.petGalaxyDie;
						} else if ((target.GetComponent<Animal> ().lv - 1) / 3 == 5) {
							b = LanguageSetting.petFireDie;
						} else if ((target.GetComponent<Animal> ().lv - 1) / 3 == 6) {
							b = LanguageSetting.petIceDie;
						}
						// The experience change is -2^tier with integer tier: lv 5 gives tier 1
						// and -2, and lv 1 gives -1.
						Gamecontroller.cl.CreateEffect ("exp", -(int)Mathf.Pow (2f, (target.GetComponent<Animal> ().lv - 1) / 3), UIControl.expPos + Vector3.right * Gamecontroller.cl.cote * Pet.rangeCote);
						Gamecontroller.cl.CreateEffect ("eff", b, new Vector3 (-3f, -5f) + Gamecontroller.cl.cote * Vector3.right * 50f);
						Destroy (target);
						delay = 1f;
						draw = true;
						// After removing a non-elephant the creature leaves through draw and is
						// destroyed within 5 seconds.
						Destroy (gameObject, 5f);
					}
				}
			}

		}
	}

	/// <summary>
	/// Draws an animal in. Each frame, once delay is below zero, it shows absorbEff turned toward
	/// the facing side and plays "Ob". It also pulls the animal toward a point 0.5 above the
	/// creature at 2 units per second while shrinking it by 0.8 per second. percen starts at 1 and
	/// falls by deltaTime, so this lasts about a second before the animal is stored in
	/// listAnimalExpand and destroyed.
	/// </summary>
	IEnumerator AnimationAttack(Animal animal){
		animal.isaliases = true;
		float percen = 1;
		isbusy = true;
		// Moves the animal one unit along negative z before it is drawn in.
		animal.transform.position -= Vector3.forward;
		SoundManager.sm.Play (SoundManager.sm.monsterStealabsorb);
		while (true) {
			
			if (delay < 0) {
				// Ends early if the target was destroyed elsewhere; absorbEff is still hidden and
				// isbusy cleared below.
				if (!target) {
					break;
				}

				absorbEff.SetActive (true);
				if (transform.localScale.x > 0) {
					absorbEff.transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				} else {
					absorbEff.transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, 180));
				}
				animation.AnimationName = "Ob";
				percen -= Time.deltaTime;
			
					animal.transform.position = Vector3.MoveTowards (animal.transform.position, transform.position + Vector3.up * 0.5f, Time.deltaTime *2f);
					animal.transform.localScale = Vector3.MoveTowards (animal.transform.localScale, Vector3.zero, Time.deltaTime * 0.8f);

					
				if (percen <= 0) {
						AnimalMature newanimal = new AnimalMature ();
						newanimal.lv = target.GetComponent<Animal> ().lv;
						newanimal.name = target.GetComponent<Animal> ().name;
						newanimal.timelvup = (int)target.GetComponent<Animal> ().timelvup;
						newanimal.hungry = target.GetComponent<Animal> ().hungry;
						Gamecontroller.cl.listAnimalExpand.Add (newanimal);
						Gamecontroller.cl.listAnimal.Remove (target);
						Destroy (target);
						SoundManager.sm.Play (SoundManager.sm.monster);
						delay = 1f;
						draw = true;
						break;
				}
			}
			yield return null;
		}
		absorbEff.SetActive (false);
		isbusy = false;


	}
	void OnMouseDown(){
		if (sparkscontroller.IsEnemyhome) {
			return;
		}
		// Taps do nothing in enemy-home mode or once dying; each tap removes one health and makes
		// sure delay is at least 0.5.
		if (animation.AnimationName == "Die" || health <= 0) {
			return;
		}
		animation.state.TimeScale = timeScalehit;
		animation.state.SetAnimation (1, "Hit", false);
		SoundManager.sm.Play (SoundManager.sm.hit);
		health--;
		if (delay < 0.5f) {
			delay = 0.5f;
		}
		GameObject eff = Instantiate (efftap, transform.position +Vector3.up+Vector3.left*Random.Range(-0.5f,0.5f)+Vector3.up*Random.Range(-0.5f,0.5f) , Quaternion.identity) as GameObject;
		Destroy (eff, 0.5f);
	}
	/// <summary>
	/// Unlike the death path in Update, this destroys the creature within the same call, spawns
	/// monsdead, and in enemy-home mode also removes it from listMonster2.
	/// </summary>
	public void TakeDame(int dame ){
		if (animation.AnimationName == "Die" || health <= 0) {
			return;
		}
		animation.state.TimeScale = timeScalehit;
		animation.state.SetAnimation (1, "Hit", false);
		SoundManager.sm.Play (SoundManager.sm.hit);
		health -=dame;
		delay = 0.5f;
		if (health <= 0) {
			if (sparkscontroller.IsEnemyhome) {

				Gamecontroller.cl.RemovePet (name, lv);
				if(name =="lion"){
					Gamecontroller.cl.listMonsterDie.Add(lv);
				}else{
					Gamecontroller.cl.listMonsterDie.Add (lv + Pet.maxlv);
				}
				Gamecontroller.cl.listMonster2.Remove (gameObject);
			}else{
				Instantiate (gem, transform.position, Quaternion.identity);
			}
			Destroy (gameObject);
			die = true;
			SoundManager.sm.Play (SoundManager.sm.monsterDie);
			Destroy (healthbar);
			Instantiate (monsdead, transform.position, Quaternion.identity);

		} else {
			if (healthbar == null) {
				healthbar = Instantiate (objHealth) as GameObject;
				healthbar.transform.parent = Gamecontroller.cl.canvas.transform;
				healthbar.transform.localScale = new Vector3 (1, 1, 1);
				healthbar.GetComponent<Health> ().animal = transform;
				healthbar.GetComponent<Health> ().timeDestroy = 5f;
				healthbar.GetComponent<Health> ().health = health;
				healthbar.GetComponent<Health> ().fullHealth = fullhealth;
			} else {
				healthbar.GetComponent<Health> ().timeDestroy = 5f;
				healthbar.GetComponent<Health> ().health = health;
				healthbar.GetComponent<Health> ().fullHealth = fullhealth;
			}
		}
	}	
}
