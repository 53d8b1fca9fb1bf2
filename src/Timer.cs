/*
 * Runs the popup over a selected animal: it follows the animal, shows a highlight and hides both
 * after a countdown or when the animal is destroyed. The countdown starts at 4 s on enable and is
 * paused during the tutorial. Each frame it fills in gem cost and wait time. At levels divisible
 * by three it instead enables the spaceship button when a second ready animal of the same name and
 * level exists. Grow spends Gamecontroller gems, then hands off to Animal.Grow.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
    public Animal animal;
    public Text price;
    public Text time;
    public GameObject selected;
    public Button btnPetinfo;
    public Button btnCallSpaceship;
    public Button btnGrow;
    public GameObject panelInfo;
    // Use this for initialization
    float timer ;
	void Start () {
	    
	}
    public void SetTime(float time)
    {
        this.timer = time;
    }
    void OnEnable()
    {
        timer = 4f;
    }
	// Update is called once per frame
	void Update () {
        bool check = false;
        if (!Gamecontroller.cl.istutorial)
        {
            timer -= Time.deltaTime;
        }
        if (timer <= 0)
        {
            selected.SetActive(false);
            gameObject.SetActive(false);
            return;
        }
        if(animal == null)
        {

            gameObject.SetActive(false);
            selected.SetActive(false);
            return;
        }
        transform.position = animal.transform.position + Vector3.up * 2;
        if (animal != null && timer > 0)
        {
            selected.SetActive(true);
            selected.transform.position = animal.transform.position ;
            // Applies at lv 3, 6, 9 and so on, once the animal is fed (hungry <= 0) and its timer
            // has run out. animal2 != animal stops the animal from matching itself as the required
            // partner.
            if(animal.lv % 3 == 0 && animal.hungry <= 0 && animal.timelvup <= 0)
            {
                foreach(GameObject gg in Gamecontroller.cl.listAnimal)
                {
                    Animal animal2 = gg.GetComponent<Animal>();
                    if (animal2.name == animal.name && animal2.lv == animal.lv)
                    {
                        if (animal2.hungry <0 || (animal2.hungry == 0 && animal2.timelvup <= 0))
                        {
                            if (animal2 != animal)
                            {
                                check = true;
                                break;
                            }
                        }
                    }
                }
                btnGrow.interactable = false;
                btnPetinfo.interactable = true;
                time.text = string.Empty;
                price.text = string.Empty;
                animal.speed = 0f;
            }
            else
            {
                check = false;
                btnPetinfo.interactable = true;
                if (GetGemEvolution() > 0)
                {
                    btnGrow.interactable = true;
                }
                else
                {
                    btnGrow.interactable = true;
                }
                price.text = GetGemEvolution().ToString();
                time.text = GetTime(GetTime(animal));
                animal.speed = 0f;
            }
        }
        btnCallSpaceship.interactable = check;
	}
    int GetTime(Animal animal)
    {
        // Remaining wait is timelvup plus 30 s per hungry point: hungry 2 with 10 s left gives 70
        // s.
        if (animal.timelvup > 0)
            return (int)(animal.timelvup + animal.hungry * 30f);
        return (int)(animal.hungry * 30f);
    }
    public void Grow()//evo
    {
        SoundManager.sm.Play(SoundManager.sm.button);
        if ((int)Gamecontroller.cl.gem >= GetGemEvolution())
        {
            Gamecontroller.cl.gem -= GetGemEvolution();
            Gamecontroller.cl.CreateEffect("gem", -GetGemEvolution(), price.transform.position);
            animal.Grow();
            // Zeroing the countdown makes the next Update hide the popup.
            timer = 0;
        }
        else
        {
            // On a shortfall no gems are spent and the more-gem dialog opens.
            Gamecontroller.cl.ui.DialogMoreGem();
        }
    }
    public void CallSpaceship()
    {
        animal.GetComponent<Animal>().CallSpaceship();
    }
    public void ShowPetinfo()
    {
        panelInfo.SetActive(true);
        panelInfo.GetComponent<Animalinfo>().SetAnimalInfo(animal);
    }
    /// <summary>
    /// This does nothing until a full second of countdown has passed after OnEnable set it to 4.
    /// Because the tutorial pauses the countdown, it stays ignored there unless SetTime lowers it.
    /// </summary>
    public void Cancel()
    {
        if (timer < 3f)
        {
            gameObject.SetActive(false);
            selected.SetActive(false);
        }
    }
    /// <summary>
    /// Formats seconds: 45 becomes "45s", 125 becomes "2m5s" and 3725 becomes "1h2m5s".
    /// </summary>
    string GetTime(int time)
    {
        if (time <= 60)
        {
            return (time.ToString()+"s");
        }
        else if (time <= 3600)
        {
            return ((time/60).ToString()+ "m" +(time%60).ToString() + "s");
        }
        else
        {
            return ((time / 3600).ToString() + "h"+(time%3600 / 60)+ "m" + (time % 60).ToString() + "s");
        }
    }
    /// <summary>
    /// First clamps a negative hungry on the animal to 0, which is a lasting change. The cost is
    /// (hungry+1)^0.75 truncated: hungry 0 costs 1 and hungry 3 costs (int)2.83 = 2.
    /// </summary>
    int GetGemEvolution()
    {
        if (animal.hungry <0)
        {
            animal.hungry = 0;
        }
        return (int)(Mathf.Pow(animal.hungry + 1, 0.75f));
    }
}
