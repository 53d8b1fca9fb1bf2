/*
 * Rebuilds a row of stolen-animal cards whenever the object is enabled. OnEnable tallies
 * Gamecontroller.cl.listAnimalSteal by species and level, then instantiates a sheepanimal card for
 * each non-empty tally in the level group chosen by Gamecontroller.cl.cote, labelling it and
 * storing its count. The cards go into animation.listObject, which is cleared first and passed to
 * animation.OnEnable once filled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateWarehouse : MonoBehaviour {

	public Transform parentTransform;
	public GameObject sheepanimal;

	public Animation animation;

	Rect positionRect;


	void OnEnable()
	{
		animation.listObject.Clear ();

		// 7 species times 15 levels; the slot is species*15 + level-1.
		int[] arr = new int[105];
		parentTransform.GetComponent<RectTransform>().sizeDelta=new Vector2(0,parentTransform.GetComponent<RectTransform>().sizeDelta.y);
		foreach(AnimalMature animal in Gamecontroller.cl.listAnimalSteal)
		{
			int pv=0;
			// A name matching none of these keeps pv 0 and is tallied as pig.
			if(animal.name=="pig")
			{
				pv=0;
			}
			else if(animal.name=="cow")
			{
				pv=1;
			}
			else if(animal.name=="lion")
			{
				pv=2;
			}
			else if(animal.name=="elephant")
			{
				pv=3;
			}
			else if(animal.name=="dog")
			{
				pv=4;
			}
			else if(animal.name=="giraffe")
			{
				pv=5;
			}
			else if(animal.name=="cat")
			{
				pv=6;
			}

			Debug.Log("pet:"+pv+"|"+animal.lv);
			// For example, a cow at level 5 lands in slot 1*15+4 = 19.
			arr[pv*15+animal.lv-1]++;
		}

		float shownCount=0;
		for(int i=0;i<105;i++)
		{
			// i%15/3 groups levels in threes: slot 19 gives 4/3 = 1, so it shows only when cote is
			// 1.
			if(arr[i]!=0&&i%15/3==Gamecontroller.cl.cote)
			{
				shownCount+=1;
			}
		}
		for(int i=0 ;i<105;i++)
		{
			if(arr[i]!=0&&i%15/3==Gamecontroller.cl.cote)
			{
				parentTransform.GetComponent<RectTransform>().sizeDelta+=Vector2.right*180;

				// Cards step 6 units right per card already parented, and the whole row shifts
				// left by 2 per shown card.
				GameObject GOanimal=(GameObject)Instantiate(sheepanimal,parentTransform.position+Vector3.right*4+parentTransform.childCount*Vector3.right*6+Vector3.left*shownCount*2,Quaternion.identity);

				GOanimal.transform.GetChild(0).GetComponent<SkeletonAnimation>().skeletonDataAsset=Gamecontroller.cl.listSkeletonData[i];
				GOanimal.transform.GetChild(0).GetComponent<SkeletonAnimation>().AnimationName="Idle";
				GOanimal.transform.GetChild(0).GetComponent<SkeletonAnimation>().loop=true;
				GOanimal.transform.GetChild(0).GetComponent<SkeletonAnimation>().timeScale=0;
				GOanimal.transform.GetChild(0).GetComponent<SkeletonAnimation>().Reset();
				
				GOanimal.transform.parent=parentTransform;
				GOanimal.transform.localScale=new Vector3(1,1,1);

				GOanimal.GetComponent<AnimalSteal>().count=arr[i];
				string zt=string.Empty;

				if(i/15==0)
				{
					zt+="PIG";
					GOanimal.GetComponent<AnimalSteal>().name="pig";
				}
				else if(i/15==1)
				{
					zt+="COW";
					GOanimal.GetComponent<AnimalSteal>().name="cow";
				}
				else if(i/15==2)
				{
					zt+="MONSTER";
					GOanimal.GetComponent<AnimalSteal>().name="lion";
				}
				else if(i/15==3)
				{
					zt+="ELEPHANT";
					GOanimal.GetComponent<AnimalSteal>().name="elephant";
				}
				else if(i/15==4)
				{
					zt+="DOG";
					GOanimal.GetComponent<AnimalSteal>().name="dog";
				}
				else if(i/15==5)
				{
					zt+="GIRAFFE";
					GOanimal.GetComponent<AnimalSteal>().name="giraffe";
				}
				else if(i/15==6)
				{
					zt+="CAT";
					GOanimal.GetComponent<AnimalSteal>().name="cat";
				}

				zt+=" LEVEL "+(i%15+1);

				GOanimal.GetComponent<AnimalSteal>().lv=i%15+1;
				GOanimal.transform.GetChild(1).GetComponent<Text>().text=zt;
				animation.listObject.Add(GOanimal);
			}
		}
		// Called after the list is filled so it sees the new cards.
		animation.OnEnable();
	}
	void Update () {
	
	}
}
