/*
 * Drives a dropped gem pickup from its fall to its collection. Uncollected, it falls to y = -4
 * and, outside tutorial stage 3, removes itself six seconds later. Collectgem disables the
 * collider and splits the gem into child objects thrown apart by physics. Update then blends each
 * child from its thrown velocity into a straight move toward the UI gem target, crediting an equal
 * share of the value per child and the leftover once all children are gone. The object is
 * destroyed whenever sparkscontroller.IsEnemyhome changes from the value captured at Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Контроллирует аниамацию самоцвета при собирании
/// </summary>
public class Gemeff : MonoBehaviour
{
	/// <summary>
	/// Количество самоцветов
	/// </summary>
	public int gem;
	/// <summary>
	/// Собран ли самоцвет
	/// </summary>
	bool iscollect;
	/// <summary>
	/// Эффект подбора самоцвета
	/// </summary>
	public GameObject effect;
	/// <summary>
	/// Таргет эффекта подбора самоцвета
	/// </summary>
	public GameObject efftarget;
	/// <summary>
	/// Самоцвет на своей стороне
	/// </summary>
	bool ishouse;
	/// <summary>
	/// Самоцвет ребенок
	/// </summary>
	public GameObject childGem;
	/// <summary>
	/// Количество самоцветов ребенков
	/// </summary>
	int childCount;
	/// <summary>
	/// Список самоцветов
	/// </summary>
	List<GemObject> listGem;

	/// <summary>
	/// Время взрыва самоцвета
	/// </summary>
	float timeexplosion;
	/// <summary>
	/// Ускорение
	/// </summary>
	float accel;
	/// <summary>
	/// Дистанция до таргета
	/// </summary>
	float distance;
	/// <summary>
	/// Таргет
	/// </summary>
	Vector3 target;
	/// <summary>
	/// Скорость падения
	/// </summary>
	float speed = 3f;
	/// <summary>
	/// Множитель
	/// </summary>
	float multi = 1f;
	/// <summary>
	/// Легкость
	/// </summary>
	float ease = 2f;

	void Start()
	{
		ishouse = sparkscontroller.IsEnemyhome;
		target = UIControl.gemPos + Vector3.right * Pet.GetCote(transform.position.x) * Pet.rangeCote;
		distance = Vector3.Distance(target, transform.position);
		// The padded distance is the per-second speed at full accel, so a child covers the
		// remaining straight line in under a second.
		distance += 5;
	}

	void Update()
	{
		if (ishouse != sparkscontroller.IsEnemyhome)
		{
			Destroy(gameObject);
			return;
		}
		if (iscollect)
		{
			// accel ramps linearly from 0 to 1 over the first half second after the explosion.
			accel = (Time.time-timeexplosion)*2;
			accel = accel > 1f ? 1f : accel;
			if (listGem.Count>0)
			{
				for (int i = listGem.Count, j = 0; j < i; j++)
				{
					listGem[j].gem.transform.Translate(Vector3.right * Time.deltaTime*ease*accel);
					// The child's own velocity fades to zero as accel reaches 1, handing motion
					// over to MoveTowards.
					listGem[j].gem.GetComponent<Rigidbody2D>().velocity = listGem[j].velocity * (1f-accel);
					listGem[j].gem.transform.position = Vector3.MoveTowards(listGem[j].gem.transform.position, target, Time.deltaTime * distance * accel);
					if (listGem[j].gem.transform.position == target)
					{
						Destroy(listGem[j].gem.gameObject);
						listGem.Remove(listGem[j]);
						// Step back both the index and the bound so the item shifted into slot j
						// is not skipped.
						j--;
						i--;
						// Integer share per child; for example, gem 10 with childCount 4 gives 2
						// each.
						Gamecontroller.cl.gem = Gamecontroller.cl.gem + (int)(gem / childCount);
						Instantiate(efftarget,target,Quaternion.identity);
						Gamecontroller.cl.ui.GemAM();
					}
				}
			}
			else
			{
				Destroy(gameObject);
				// Leftover from the integer split; in the same example, 10 - 2*4 = 2, so 10 is
				// credited in total.
				Gamecontroller.cl.gem = Gamecontroller.cl.gem + (int)(gem - gem / childCount*childCount);
			}
		}
		else
		{
			if (transform.position.y>-4)
			{
				transform.Translate(Vector3.down*Time.deltaTime*speed);
			}
			else if(transform.position.y<-4)
			{
				// Once clamped to exactly -4, neither branch runs again, so the timer is scheduled
				// only on the frame of the clamp.
				transform.position = new Vector3(transform.position.x,-4);
				if (Gamecontroller.cl.tutorials != 3) 
				{
					Invoke ("Destroy6s", 6f);
				}
			}
		}
	}

	void Destroy6s()
	{
		// A collected gem is left for the collect animation to destroy.
		if (iscollect) 
		{
			return;
		}
		Destroy (gameObject);
	}

	/// <summary>
	/// Собрать 
	/// </summary>
	public void Collectgem()
	{
		iscollect = true;
		// The sound plays only within 10 units horizontally of the camera.
		if(Mathf.Abs(transform.position.x-Camera.main.transform.position.x)<10)
		{
			SoundManager.sm.PlayClip(SoundManager.sm.collectgem);
		}
		GetComponent<CircleCollider2D>().enabled = false;
		Explosion();
	}

	/// <summary>
	/// Взрыв самоцвета
	/// </summary>
	void Explosion()
	{
		timeexplosion = Time.time;
		listGem = new List<GemObject>();
		if(gem>=2)
		{
			// One child per bit of gem; for example, gem 10 gives (int)3.32 + 1 = 4.
			childCount =(int)Mathf.Log(gem,2)+1;
		}
		else
		{
			childCount = 1;
		}
		transform.GetChild(0).gameObject.SetActive(false);

		for (int i = 0; i < childCount; i++)
		{
			Vector3 pos = Vector3.zero;
			if(childCount!=1)
			{
				pos = new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(0f, 0.4f));
			}
			// Each axis gets a unit push in the offset's direction plus five times the offset.
			Vector2 velocity = new Vector3((pos.x>0?1:-1) + pos.x*5,(pos.y>0?1:-1) + pos.y*5);
			velocity = velocity * 8;
			GameObject gameObject = Instantiate(childGem,transform.position + pos,Quaternion.identity) as GameObject;
			gameObject.GetComponent<Rigidbody2D>().velocity = velocity;
			gameObject.transform.parent = transform;
			GemObject gm = new GemObject(gameObject, velocity);
			listGem.Add(gm);
		}
		int countGem = listGem.Count;
		Vector2 averageVelocity = Vector2.zero;
		foreach (var _gem in listGem) {
			averageVelocity += _gem.velocity;
		}
		// Removing the mean velocity spreads the children symmetrically; a single child ends with
		// zero velocity.
		averageVelocity /= countGem;
		foreach (var _gem in listGem) {
			_gem.velocity -= averageVelocity;
		}
	}
	private class GemObject
	{
		public GameObject gem;
		public Vector2 velocity;
		public GemObject (GameObject _gem, Vector2 _velocity)
		{
			gem = _gem;
			velocity = _velocity;
		}
	}
}
