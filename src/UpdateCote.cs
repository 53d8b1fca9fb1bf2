/*
 * Rebuilds the habitat-switch buttons every frame from the pet list. Each pet is counted into
 * habitat (lv-1)/3, and empty habitats other than 0 are hidden. Outside the enemy's home, habitats
 * with stolen animals are shown again, and hungry-pet and monster icons are set. The current
 * habitat's button is then hidden, and the remaining visible buttons are stacked downward. Warning
 * marks a habitat with the monster icon for 8 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UpdateCote : MonoBehaviour
{
    public Button[] button;
	public Text[]    text;
	public int[]    petnum;
	public Image []img;
	public Sprite monster;
	public Sprite hungry;
	private float offset=1.3f;

	void Start ()
    {
	   
	}
    
    // Update is called once per frame
    void Update ()
    {
        // Reallocated each frame so counts start at zero; needs every pet's lv to be at most 3 *
        // Pet.maxcote to stay in range.
        petnum = new int[Pet.maxcote];
        foreach (GameObject p in Gamecontroller.cl.listAnimal)
        {
            petnum[(p.GetComponent<Animal>().lv - 1) / 3] ++;
        }
	    for (int i = 0; i < Pet.maxcote; i++)
	    {
	        img[i].gameObject.SetActive(false);
            img[i].transform.GetChild(0).gameObject.SetActive(false);
	        // Habitat 0 keeps its button even with no pets.
	        if (petnum[i] == 0 && i > 0)
	        {
	            button[i].gameObject.SetActive(false);
	        }
	        else
	        {
	            button[i].gameObject.SetActive(true);
	        }
	        text[i].text = petnum[i].ToString();
	    }
        // STEAL   
        if (!sparkscontroller.IsEnemyhome)
        {
            // Stolen animals can only turn buttons on; they never hide one.
            petnum = new int[Pet.maxcote];
            foreach (AnimalMature p in Gamecontroller.cl.listAnimalSteal)
            {
                petnum[(p.lv - 1) / 3] ++;
            }

            for (int i = 0; i < Pet.maxcote; i++)
            {
                if (petnum[i] != 0)
                { 
                    button[i].gameObject.SetActive(true);
                }
            }

            //HUNGRY
            foreach (GameObject p in Gamecontroller.cl.listAnimal)
            {
                Animal a = p.GetComponent<Animal>();
                // Marks a habitat when any of its pets is hungry and its timelvup has dropped
                // below -5.
                if (a.ishungry && a.timelvup < -5)
                {
                    img[(a.lv - 1) / 3].gameObject.SetActive(true);
                    img[(a.lv - 1) / 3].sprite = hungry;
                }
            }
            //WARNING
          if(iswarning)
          {
              // An active warning takes priority over the position of the first monster at home.
              img[warningcote].gameObject.SetActive(true);
              img[warningcote].sprite = monster;
              img[warningcote].transform.GetChild(0).gameObject.SetActive(true);
          }
          else if (Gamecontroller.cl.listMonsterHome.Count >0)
          {
              // Maps the first monster's x to a habitat index, e.g. x=120 gives (120+25)/50 = 2.9,
              // which truncates to 2.
              img[(int)((Gamecontroller.cl.listMonsterHome[0].transform.position.x +25)/50)].gameObject.SetActive(true);
              img[(int)((Gamecontroller.cl.listMonsterHome[0].transform.position.x + 25) / 50)].sprite = monster;
              img[(int)((Gamecontroller.cl.listMonsterHome[0].transform.position.x + 25) / 50)].transform.GetChild(0).gameObject.SetActive(true);
          }

        }

        float position = 0;
        
        //OFFSET
	    for (int i = 0; i < Pet.maxcote; i++)
	    {
	        if (i == Gamecontroller.cl.cote)
	        {
	            button[i].gameObject.SetActive(false);
	        }
	        else
	        {
	            if (button[i].gameObject.activeSelf)
	            {
                    // Visible buttons are placed 3 units above this object and 1.3 lower for each
                    // one before them, e.g. the third goes to 3 - 2 * 1.3 = 0.4 up.
                    button[i].transform.position = transform.position + position * Vector3.down * offset + Vector3.up *3;
	                position++;
	            }
	        }
	    }
    }

	public void Button(int n)
	{
		Gamecontroller.cl.cote = n;
	}

	public void Warning(int cote){
		// Stops the running timer so an earlier warning cannot clear this one early.
		StopAllCoroutines();
		StartCoroutine(SetWarningtextAm(cote));
	}

	bool iswarning;
	int warningcote;
	/// <summary>
	/// Marks the habitat as warned for 8 seconds and stores its icon in Gamecontroller's button
	/// slot 0; a newer call stops the older timer, so the latest warning keeps its 8 seconds.
	/// </summary>
	IEnumerator SetWarningtextAm(int cote)
	{
		iswarning = true;
		warningcote = cote;
		Gamecontroller.cl.button [0] = img [cote].gameObject;
		yield return new WaitForSeconds(8f);
		iswarning = false;
		
	}

}
