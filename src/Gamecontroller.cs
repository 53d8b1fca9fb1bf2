/*
 * Holds the player's animals, coin and gem totals, area goals, scripted tutorial, monster waves
 * and fights in one component; other code reaches it through the static cl set in Awake. Animals
 * are GameObjects that the CreateAnimal overloads spawn into listAnimal, and an animal's area is
 * always (lv - 1) / 3, so levels 1–3 form area 0, levels 4–6 area 1, and so on; waves, fullness
 * checks, fights and goals all rely on that rule. Update runs every frame: it eases the displayed
 * currency, recomputes level, polls the tutorial state machine and the goal bitmasks, and ends a
 * fight once one side is spent. Before another home is shown, ClearPet(true) snapshots the own
 * animals into listAllanimal; Fight spawns raiders from that snapshot into listMonster2, and Draw
 * settles rewards and reports through sparkscontroller. A timer started in Awake calls
 * CreateMonster every 120 seconds.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Tapjoy;

public class Gamecontroller : MonoBehaviour
{
    /// <summary>
    /// Assigned to this instance in Awake; code in this class also reaches its own state through
    /// it, as in cl.cote and cl.hideUI.
    /// </summary>
    public static Gamecontroller cl;
    public GameObject pannelSkipEvent;

    //bonus
    public GameObject coinBonus;
    public GameObject gemBonus;

    public Dailybonus dailybonus;


    public bool ispause;
    public UIControl ui;
    /// <summary>
    /// Scanned every frame in Update: an entry's effect object is active only when its cote field
    /// equals the current cote plus one, so these entries count areas from 1.
    /// </summary>
    public GameobjectCote[] listObjectcote;
    //goal
    public int currentGoal;
      
    /// <summary>
    /// Plain holder of a name, a level and a count, set only through its constructor.
    /// </summary>
    public class Mission
    {
        public string name;
        public int level;
        public int num;
        public Mission(string _name, int _level, int _num)
        {
            name = _name;
            level = _level;
            num = _num;
        }
    }

    public long ts;

    //goal
    public int[] goal;
    /// <summary>
    /// percentA, percentB and percentC keep the latest fractions from CheckGoalComplete for the
    /// current goal's three targets; UpdateGoal stops refreshing one once its bit in goal is set.
    /// </summary>
    public float percentA;
    public float percentB;
    public float percentC;

    //monster
    public GameObject[] prefabMonster;
    public GameObject[] prefabMonsterSteal;
    public GameObject[] prefabMonsterSteal2;

    //animal
    public GameObject[] prefabPig;
    public GameObject[] prefabCow;
    public GameObject[] prefabLion;
    public GameObject[] prefabElephant;
    public GameObject[] prefabDog;
    public GameObject[] prefabGiraffe;
    public GameObject[] prefabCat;
    public GameObject[] prefabLion2;
    public GameObject[] prefabElephant2;
    public GameObject[] prefabElephant3;
    /// <summary>
    /// Indexed as animalid * Pet.maxlv + lv - 1, with ids from pig 0 to elephant3 9 as in
    /// GetSkeletonDataAsset; Draw also reads the lion block (id 2) for the raider icons.
    /// </summary>
    public SkeletonDataAsset[] listSkeletonData;
    public GameObject sheepAnimal;
    public GameObject effwin;

    //hybrid
    public Hybridmachine[] hybridmachine;

    public GameObject[] prefabEgg;

    /// <summary>
    /// Selected area index; Update puts the camera at x = Pet.rangeCote * cote, and Fight and Draw
    /// work only on this area.
    /// </summary>
    public int cote;
    /// <summary>
    /// Highest level passed to any CreateAnimal overload; it only ever grows, and
    /// InstantiateMonster uses it as a monster's health when the per-monster share is not below the
    /// cap.
    /// </summary>
    public int maxlv;
    /// <summary>
    /// The animals on screen: the player's own at home, the visited home's while IsEnemyhome is
    /// set, because ClearPet empties it before those are created.
    /// </summary>
    public List<GameObject> listAnimal;
    /// <summary>
    /// Raiders spawned by Fight; Update ends the fight when this becomes empty, and ClearPet and
    /// Fight destroy and clear it.
    /// </summary>
    public List<GameObject> listMonster2;
    /// <summary>
    /// Rebuilt by ClearPet(true) with Pet.maxlv slots, slot lv - 1 counting the own lions of level
    /// lv.
    /// </summary>
    public List<int> listMonster;
    /// <summary>
    /// Read in Draw as the 1-based levels of raiders lost during the fight; Draw empties it at the
    /// end.
    /// </summary>
    public List<int> listMonsterDie;
    /// <summary>
    /// Monsters added by InstantiateMonster; Tutorial0 points at the first one and waits until the
    /// list is empty.
    /// </summary>
    public List<GameObject> listMonsterHome;
    /// <summary>
    /// Animals shown on the win panel and sent through oWnerLostPet_Json in Draw, which clears the
    /// list afterwards.
    /// </summary>
    public List<AnimalMature> listAnimalExpand;
    /// <summary>
    /// Snapshot of the own animals taken by ClearPet(true); CalcualtorLevel and Fight read it while
    /// another home is shown, and RemovePet takes entries out of it.
    /// </summary>
    public List<AnimalMature> listAllanimal;
    public List<AnimalMature> listAnimalSteal;

    public GameObject effAnimal;
    public GameObject effBonusAnimal;

    public float timeEffanimal;
    public GameObject effEgg;
    public float timeEffEgg;
    public GameObject effFusion;
    [NonSerialized]
    public int speedGame = 1;
    public GameObject effeat;

    public int lvmonster;

    /// <summary>
    /// Read here through casts to long and int and changed with plain arithmetic and assignment.
    /// </summary>
    public ObscuredLong coin;
    public ObscuredInt gem;

    /// <summary>
    /// Display copies that ease toward coin and gem each frame in Update instead of jumping.
    /// </summary>
    public float coinSmooth;
    public float gemSmooth;

    /// <summary>
    /// Recomputed every frame by CalcualtorLevel; AnimationWarning derives wave strength from it.
    /// </summary>
    public int level;

    public GameObject canvas;
    public GameObject canvas3;

    public GameObject timer;
    public bool hideUI;
    public GameObject[] button;

    public Image warningImage;

    public bool onclick;

    public GameObject effCoin;

    public int[] priceanimal;
    public int[] maxlvanimal;

    public bool bgmusic;
    public bool sound;
    public AudioSource bg;

    public GameObject focus;

    /// <summary>
    /// Tutorial step: even values 0, 2, 4, 6 and 8 mean a step is due, odd values mean its
    /// coroutine is running, and Tutorial6 sets 10 when it ends. Tutorial() and UpdateTutorial read
    /// it every frame, so a step must move it to an odd value before its first yield.
    /// </summary>
    public int tutorials;

    public bool istutorial;
    public Text txtTutorial;
    public Image imgTutorial;
    public Sprite[] spriteTutorials;
    public Sprite[] spriteTutorials2;
    public GameObject pannelTutorial;

    public GameObject pannelIntro;

    public GameObject pannelRename;

    //vars for tutorial
    public bool waitClick;
    private Vector3 mouseclick;
    private Vector3 pivotPos;
    private Vector3 deltaPos1;
    private Vector3 deltaPos2;
    /// <summary>
    /// Children of pannelTutorial cached by Tutorial() and Tutorial6; img1 and img3 are shown with
    /// the speech text, while img2 carries the DrawCicle pointer shown between texts.
    /// </summary>
    Image img1;
    Image img2;
    Image img3;
    Button btnNext;

    public Sprite targetavarta;
    /// <summary>
    /// Keeps the player's displayed name while AttackPlayer shows another; Tutorial4 writes it
    /// back.
    /// </summary>
    private string nameTemp;

    //end vars

    public int maxCote;

    public Sprite[] intro;
    public GameObject loginPanel;
    public bool isenemyhome;
    public bool islogin;

    /// <summary>
    /// Result of the last Draw call, true for a win; being static it can be read without an
    /// instance.
    /// </summary>
    public static bool iswin;
    /// <summary>
    /// Set when Fight spawns raiders and cleared by DrawAM or Draw; Update checks for the end of a
    /// fight only while it is true.
    /// </summary>
    public bool isfight;

    public static string LANGUAGE = string.Empty;
    /// <summary>
    /// Lets Tutorial() read the music and sound settings from PlayerPrefs on its first call only.
    /// </summary>
    bool checksound = true;

    void Awake()
    {
        Debug.Log("Systeminfo: " + SystemInfo.deviceType);
        Debug.Log("Systeminfo: " + SystemInfo.graphicsDeviceVersion);
        Debug.Log("Systeminfo: " + SystemInfo.systemMemorySize);
        // A saved language is applied and kept in LANGUAGE; otherwise "US" is applied without
        // being stored, and LANGUAGE keeps its initial value.
        if (PlayerPrefs.HasKey("LANG"))
        {
            LANGUAGE = PlayerPrefs.GetString("LANG");
            LanguageSetting.ChangeLang(LANGUAGE);
        }
        else
        {
            LanguageSetting.ChangeLang("US");
        }
        // Set in Awake so cl is ready before other components' Start methods run.
        cl = this;
        // First wave check after 120 seconds, then every 120 seconds; CreateMonster itself decides
        // whether to skip a turn.
        InvokeRepeating("CreateMonster", 120, 120);
        listAnimalSteal = new List<AnimalMature>();
        listAllanimal = new List<AnimalMature>();
        listAnimalExpand = new List<AnimalMature>();
        listMonsterHome = new List<GameObject>();
        listMonsterDie = new List<int>();
        // Per-animal arrays are sized by Pet.numPet and goal by Pet.maxcote; Newuser and ResetGame
        // zero them again.
        priceanimal = new int[Pet.numPet];
        maxlvanimal = new int[Pet.numPet];
        goal = new int[Pet.maxcote];
        Time.timeScale = 1;

    }
    void ShowDailyBonus()
    {
        dailybonus.Active(40);
    }

    /// <summary>
    /// Replaces the current animals with ten per level for levels 1 to 15, 150 in all; every prefab
    /// array used here needs at least 15 entries because CreateAnimal indexes lv - 1.
    /// ClearPet(true) runs first, so listAllanimal snapshots what was there before.
    /// </summary>
    void adddata()
    {
        ClearPet(true);
        for (int i = 1; i <= 15; i++)
        {
            CreateAnimal("pig", i, Vector3.zero, 0);
            CreateAnimal("pig", i, Vector3.zero, 0);
            CreateAnimal("cow", i, Vector3.zero, 0);
            CreateAnimal("cow", i, Vector3.zero, 0);
            CreateAnimal("elephant", i, Vector3.zero, 0);
            CreateAnimal("giraffe", i, Vector3.zero, 0);
            CreateAnimal("dog", i, Vector3.zero, 0);
            CreateAnimal("cat", i, Vector3.zero, 0);
            CreateAnimal("lion", i, Vector3.zero, 0);
            CreateAnimal("elephant3", i, Vector3.zero, 0);
        }
    }

    /// <summary>
    /// Timer callback: does nothing while the login panel is up, another home is shown, the game is
    /// paused or a tutorial runs. Otherwise every animal's health is reset before the warning and
    /// wave start.
    /// </summary>
    void CreateMonster()
    {
        if (loginPanel.activeSelf || sparkscontroller.IsEnemyhome || ispause || istutorial)
        {
            return;
        }
        foreach (GameObject animal in listAnimal)
        {
            animal.GetComponent<Animal>().ResetHealth();
        }
        StartCoroutine(AnimationWarning());
    }
    void WarningTextAm(int cote)
    {
        ui.SetWarningtext(cote);
    }
    /// <summary>
    /// Pulses warningImage for about five seconds with alpha (sin(3t) + 1) / 5, so it swings
    /// between 0 and 0.4; the loop stops early once another home is shown, and the image is hidden
    /// either way.
    /// </summary>
    IEnumerator WarningAM(int cote)
    {
        warningImage.gameObject.SetActive(true);
        float i = 0;
        while (i < 5)
        {
            i += Time.deltaTime;
            float localScale = 0f;
            warningImage.color = new Color(1, 0, 0, (Mathf.Sin(3 * i) + 1) / 5);
            localScale = (1 + (Mathf.Sin(i * Mathf.PI))) / 5 + 1;
            yield return null;
            if (sparkscontroller.IsEnemyhome)
                break;
        }
        warningImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// True when any animal's area (lv - 1) / 3 equals cote; a level 7 animal, for example, makes
    /// area 2 active.
    /// </summary>
    bool CheckActiveCote(int cote)
    {
        foreach (GameObject animal in listAnimal)
        {
            if ((animal.GetComponent<Animal>().lv - 1) / 3 == cote)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Spawns one monster of area cote at (-6, -3), shifted right by Pet.rangeCote per area plus up
    /// to one unit of random offset on x and y, and adds it to listMonsterHome. Health is lvmonster
    /// / count when that is below maxhealth, otherwise maxlv; with lvmonster 13, count 2 and
    /// maxhealth 10 the monster gets 6. Returns false without spawning under the conditions
    /// CreateMonster checks, apart from the tutorial.
    /// </summary>
    bool InstantiateMonster(int lvmonster, int count, int cote, int maxhealth)
    {
        if (loginPanel.activeSelf || sparkscontroller.IsEnemyhome || ispause)
        {
            return false;
        }
        GameObject obj = (GameObject)Instantiate(prefabMonster[cote], new Vector3(-6, -3, 0) + Vector3.right * Pet.rangeCote * cote + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)), Quaternion.identity);
        if (maxhealth > lvmonster / count)
        {
            obj.GetComponent<Wolf>().health = lvmonster / count;
        }
        else
        {
            obj.GetComponent<Wolf>().health = maxlv;
        }
        listMonsterHome.Add(obj);
        return true;
    }
    /// <summary>
    /// Builds one wave. Strength is level raised to 0.56 and truncated, so level 100 gives 13, and
    /// levels up to 3 give 1 and end here. The count is a random value between the base-3 and
    /// base-4 logarithms of the strength, rounded; for 13 both lie between 1.85 and 2.34, so two
    /// monsters.
    /// </summary>
    IEnumerator AnimationWarning()
    {
        int lvmonster = (int)Mathf.Pow(level, 0.56f);
        if (loginPanel.activeSelf || sparkscontroller.IsEnemyhome || lvmonster < 2 || ispause)
        {
            yield break;
        }

        int count = Mathf.RoundToInt(UnityEngine.Random.Range(Mathf.Log(lvmonster, 3), Mathf.Log(lvmonster, 4)));

        SoundManager.sm.Play(SoundManager.sm.warning);
        int i = 0;
        // Areas are tried from 6 down to 0; each needs lvmonster / count to beat a random
        // threshold that shrinks with the area, and at least one own animal in that area. With
        // strength 13 and count 2 the share is 6, which passes the area 1 test only when
        // Random.Range(5, 10) rolls 5, so such waves mostly fall to area 0. Each wave shows its
        // warning first, then spawns count monsters 0.4 seconds apart, stopping if
        // InstantiateMonster refuses.
        if (lvmonster / count > UnityEngine.Random.Range(50, 100) && CheckActiveCote(6))
        {
            WarningTextAm(6);
            yield return StartCoroutine(WarningAM(6));
            SoundManager.sm.Play(SoundManager.sm.monsterAppear);
            // In areas 6 to 4 spawning also stops as soon as another home is shown; areas 3 to 0
            // rely on InstantiateMonster returning false for that.
            while (i < count && !sparkscontroller.IsEnemyhome)
            {
                if (!InstantiateMonster(lvmonster, count, 6, 100))
                {
                    yield break;
                }

                yield return new WaitForSeconds(0.4f);
                i++;
            }

        }
        else if (lvmonster / count > UnityEngine.Random.Range(40, 80) && CheckActiveCote(5))
        {
            WarningTextAm(5);
            yield return StartCoroutine(WarningAM(5));
            SoundManager.sm.Play(SoundManager.sm.monsterAppear);
            while (i < count && !sparkscontroller.IsEnemyhome)
            {
                if (!InstantiateMonster(lvmonster, count, 5, 80))
                {
                    yield break;
                }
                yield return new WaitForSeconds(0.4f);
                i++;
            }
        }
        else if (lvmonster / count > UnityEngine.Random.Range(30, 60) && CheckActiveCote(4))
        {
            WarningTextAm(4);
            yield return StartCoroutine(WarningAM(4));
            SoundManager.sm.Play(SoundManager.sm.monsterAppear);
            while (i < count && !sparkscontroller.IsEnemyhome)
            {
                if (!InstantiateMonster(lvmonster, count, 4, 60))
                {
                    yield break;
                }
                yield return new WaitForSeconds(0.4f);
                i++;
            }
        }

        else if (lvmonster / count > UnityEngine.Random.Range(20, 40) && CheckActiveCote(3))
        {
            WarningTextAm(3);
            yield return StartCoroutine(WarningAM(3));
            SoundManager.sm.Play(SoundManager.sm.monsterAppear);
            while (i < count)
            {
                if (!InstantiateMonster(lvmonster, count, 3, 40))
                {
                    yield break;
                }
                yield return new WaitForSeconds(0.4f);
                i++;
            }
        }
        else if (lvmonster / count > UnityEngine.Random.Range(10, 20) && CheckActiveCote(2))
        {
            WarningTextAm(2);
            yield return StartCoroutine(WarningAM(2));
            SoundManager.sm.Play(SoundManager.sm.monsterAppear);
            while (i < count)
            {
                if (!InstantiateMonster(lvmonster, count, 2, 30))
                {
                    yield break;
                }
                yield return new WaitForSeconds(0.4f);
                i++;
            }
        }

        else if (lvmonster / count > UnityEngine.Random.Range(5, 10) && CheckActiveCote(1))
        {
            WarningTextAm(1);
            yield return StartCoroutine(WarningAM(1));
            SoundManager.sm.Play(SoundManager.sm.monsterAppear);
            while (i < count)
            {
                if (!InstantiateMonster(lvmonster, count, 1, 20))
                {
                    yield break;
                }
                yield return new WaitForSeconds(0.4f);
                i++;
            }
        }
        else if (CheckActiveCote(0))
        {
            WarningTextAm(0);
            yield return StartCoroutine(WarningAM(0));
            SoundManager.sm.Play(SoundManager.sm.monsterAppear);
            while (i < count)
            {
                if (!InstantiateMonster(lvmonster, count, 0, 10))
                {
                    yield break;
                }
                yield return new WaitForSeconds(0.4f);
                i++;
            }
        }
    }


    /// <summary>
    /// With pethome true it first records the own animals: listMonster counts lions per level, and
    /// listAllanimal gets an AnimalMature copy of each animal's name, level, truncated timelvup and
    /// hungry. In every case it then destroys all animals and raiders and empties both lists.
    /// Callers pass true before building another home so the snapshot holds the player's own
    /// animals.
    /// </summary>
    public void ClearPet(bool pethome)
    {
        Debug.Log("clearPet " + pethome);
        if (pethome)
        {
            listMonster.Clear();
            for (int i = 0; i < Pet.maxlv; i++)
            {
                listMonster.Add(0);
            }
            foreach (GameObject animal in listAnimal)
            {
                if (animal.GetComponent<Animal>().name == "lion")
                {
                    // Levels start at 1, so a lion of level lv is counted in slot lv - 1.
                    listMonster[animal.GetComponent<Animal>().lv - 1]++;
                }

            }
            listAllanimal.Clear();

            foreach (GameObject animal in listAnimal)
            {
                AnimalMature allanimal = new AnimalMature();
                allanimal.name = animal.GetComponent<Animal>().name;
                allanimal.lv = animal.GetComponent<Animal>().lv;
                allanimal.timelvup = (int)animal.GetComponent<Animal>().timelvup;
                allanimal.hungry = animal.GetComponent<Animal>().hungry;
                listAllanimal.Add(allanimal);
            }
        }

        foreach (GameObject animal in listAnimal)
        {
            Destroy(animal.gameObject);
        }
        listAnimal.Clear();
        foreach (GameObject mon in listMonster2)
        {
            Destroy(mon);
        }
        listMonster2.Clear();
    }

    /// <summary>
    /// Removes only the first snapshot entry that matches both name and level; the break matters
    /// because removing from a list inside foreach would make the next iteration throw.
    /// </summary>
    public void RemovePet(string name, int lv)
    {
        foreach (AnimalMature animal in listAllanimal)
        {
            if (animal.name == name && animal.lv == lv)
            {
                listAllanimal.Remove(animal);
                break;
            }
        }
    }

    /// <summary>
    /// Polled every frame from Update once login and loading are done. 0 starts Intro, 2 resets to
    /// a new user and starts Tutorial0, 4 starts Tutorial2 and 6 starts Tutorial4. Each branch
    /// moves tutorials to an odd value first, and Intro sets 1 before its first yield, so the next
    /// frame does not start the same step again.
    /// </summary>
    void Tutorial()
    {
        // Relies on the panel's child order: children 1, 2 and 4, and the first child of child 4
        // as the next button.
        img1 = pannelTutorial.transform.GetChild(1).GetComponent<Image>();
        img2 = pannelTutorial.transform.GetChild(2).GetComponent<Image>();
        img3 = pannelTutorial.transform.GetChild(4).GetComponent<Image>();
        btnNext = pannelTutorial.transform.GetChild(4).GetChild(0).GetComponent<Button>();
        if (checksound)
        {
            checksound = false;
            // A missing key is stored as 1 and treated as on; a stored 0 turns the option off and
            // any other value turns it on. Music starts only when enabled.
            if (!PlayerPrefs.HasKey("bgmusic"))
            {
                PlayerPrefs.SetInt("bgmusic", 1);
                bg.Play();
                bgmusic = true;
            }
            else if (PlayerPrefs.GetInt("bgmusic") == 0)
            {
                bgmusic = false;
            }
            else
            {
                bg.Play();
                bgmusic = true;
            }


            if (!PlayerPrefs.HasKey("sound"))
            {
                PlayerPrefs.SetInt("sound", 1);
                sound = true;
            }
            else if (PlayerPrefs.GetInt("sound") == 0)
            {
                sound = false;
            }
            else
            {
                sound = true;
            }
        }

        if (tutorials == 0)
        {
            StartCoroutine(Intro());
        }
        if (tutorials == 2)
        {
            Newuser();
            tutorials = 3;
            StartCoroutine(Tutorial0());
        }
        else if (tutorials == 4)
        {
            tutorials = 5;
            StartCoroutine(Tutorial2());
        }
        else if (tutorials == 6)
        {
            tutorials = 7;
            StartCoroutine(Tutorial4());
        }
    }
    /// <summary>
    /// Shows one tutorial line typewriter style and waits for a click. If the portrait is hidden it
    /// first slides up from y = -8 to -4 at 10 units per second. Then one character appears every
    /// 0.02 seconds while the portrait changes sprite every 5 characters; with three sprites,
    /// characters 0–4 show sprite 0, 5–9 sprite 1, 10–14 sprite 2 and 15 wraps back to 0. sprites
    /// must not be empty.
    /// </summary>
    IEnumerator TextAM(string text, Sprite[] sprites)
    {
        imgTutorial.sprite = sprites[0];
        yield return null;
        int timenextFame = 5;
        string s = string.Empty;
        img1.gameObject.SetActive(true);
        img2.gameObject.SetActive(false);
        img3.gameObject.SetActive(true);
        txtTutorial.gameObject.SetActive(true);
        txtTutorial.text = string.Empty;

        if (!imgTutorial.gameObject.activeSelf)
        {
            imgTutorial.gameObject.SetActive(true);
            imgTutorial.transform.position = new Vector3(-5.5f, -8, 0);
            while (imgTutorial.transform.position.y < -4.0f)
            {
                imgTutorial.transform.position += Vector3.up * Time.deltaTime * 10f;
                yield return null;
            }
        }
        Debug.Log(text);
        for (int i = 0; i < text.Length; i++)
        {
            s += text[i];
            txtTutorial.text = s;
            imgTutorial.sprite = sprites[(i / timenextFame) % sprites.Length];
            yield return new WaitForSeconds(0.02f);
        }
        btnNext.gameObject.SetActive(true);
        // Cleared only after the text is complete, so a click made while typing does not skip the
        // wait; other code sets waitClick.
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }
        btnNext.gameObject.SetActive(false);
    }
    /// <summary>
    /// Fades txt in at 2 alpha per second, about half a second, plays intro clip number intro, then
    /// waits up to time seconds or until waitClick is set, and fades out. A clip still playing is
    /// stopped, except clip 5, which keeps running.
    /// </summary>
    IEnumerator IntroTxt(Text txt, int time, int intro)
    {
        txt.color = new Color(1, 1, 1, 0);
        while (txt.color.a < 1)
        {
            txt.color = new Color(1, 1, 1, txt.color.a + Time.deltaTime * 2);
            yield return null;
        }

        SoundManager.sm.Play(SoundManager.sm.intro[intro]);
        float timer = 0;
        waitClick = false;
        while (timer < time && !waitClick)
        {
            timer += Time.deltaTime;
            yield return null;
        }

        while (txt.color.a > 0)
        {
            txt.color = new Color(1, 1, 1, txt.color.a - Time.deltaTime * 2);
            yield return null;
        }

        if (SoundManager.sm.intro[intro].isPlaying && intro != 5)
        {
            SoundManager.sm.intro[intro].Stop();
        }
    }
    /// <summary>
    /// Plays the opening story: pictures slide in from x = 20 to 0 at 10 units per second, about
    /// two seconds each, while seven texts run through IntroTxt. The local img1, img2 and txt hide
    /// the fields of the same names, so the tutorial images are untouched. tutorials becomes 1
    /// before the first yield so Tutorial() does not start Intro again.
    /// </summary>
    IEnumerator Intro()
    {
        bg.Stop();

        tutorials = 1;
        istutorial = true;
        startAppInit.time = 600;

        pannelIntro.SetActive(true);
        Image img1 = pannelIntro.transform.GetChild(0).GetComponent<Image>();
        Image img2 = pannelIntro.transform.GetChild(1).GetComponent<Image>();
        Text txt = pannelIntro.transform.GetChild(2).GetComponent<Text>();
        img1.sprite = intro[0];
        img1.transform.position = new Vector3(20, 1, 0);
        img2.transform.position = new Vector3(20, 1, 0);
        txt.text = string.Empty;


        while (img1.transform.position.x > 0)
        {
            img1.transform.Translate(Vector3.left * Time.deltaTime * 10);
            yield return null;
        }
        txt.text = LanguageSetting.intro1;
        yield return StartCoroutine(IntroTxt(txt, 5, 0));
        txt.text = LanguageSetting.intro2;
        yield return StartCoroutine(IntroTxt(txt, 3, 1));
        img2.sprite = intro[1];
        img2.transform.position = new Vector3(20, 1, 0);
        // The two images take turns: the new one slides in from the right while the other keeps
        // moving out to the left.
        while (img2.transform.position.x > 0)
        {
            img1.transform.Translate(Vector3.left * Time.deltaTime * 10);
            img2.transform.Translate(Vector3.left * Time.deltaTime * 10);
            yield return null;
        }
        txt.text = LanguageSetting.intro3;
        yield return StartCoroutine(IntroTxt(txt, 6, 2));
        txt.text = LanguageSetting.intro4;
        yield return StartCoroutine(IntroTxt(txt, 7, 3));
        txt.text = LanguageSetting.intro5;
        yield return StartCoroutine(IntroTxt(txt, 3, 4));
        img1.sprite = intro[2];
        img1.transform.position = new Vector3(20, 1, 0);
        while (img1.transform.position.x > 0)
        {
            img2.transform.Translate(Vector3.left * Time.deltaTime * 10);
            img1.transform.Translate(Vector3.left * Time.deltaTime * 10);
            yield return null;
        }
        txt.text = LanguageSetting.intro6;
        yield return StartCoroutine(IntroTxt(txt, 10, 5));
        img2.sprite = intro[3];
        img2.transform.position = new Vector3(20, 1, 0);
        while (img2.transform.position.x > 0)
        {
            img1.transform.Translate(Vector3.left * Time.deltaTime * 10);
            img2.transform.Translate(Vector3.left * Time.deltaTime * 10);
            yield return null;
        }
        txt.text = LanguageSetting.intro7;
        yield return StartCoroutine(IntroTxt(txt, 4, 6));
        while (img1.transform.position.x > -20)
        {
            img1.transform.Translate(Vector3.left * Time.deltaTime * 10);
            yield return null;
        }
        pannelIntro.SetActive(false);
        pannelRename.SetActive(true);
        bg.Play();
        // Music resumes at once; the coroutine then waits until the rename panel is closed
        // elsewhere, and only then sets tutorials to 2 and sends data.
        while (pannelRename.activeSelf)
        {
            yield return null;
        }
        tutorials = 2;
        istutorial = false;
        ui.GetComponent<sparkscontroller>().SendData();
    }

    /// <summary>
    /// First tutorial: three texts, then the player feeds a pig, collects its coin, buys a pig,
    /// grows a pig with the timer, sits through a monster wave and buys an elephant. Each step
    /// shows img2 on a target, waits for waitClick and then performs the action itself. At the end
    /// tutorials becomes 4 and data is sent.
    /// </summary>
    IEnumerator Tutorial0()
    {
        pannelTutorial.SetActive(true);


        istutorial = true;

        pannelTutorial.SetActive(true);


        string text = LanguageSetting.tutorial1;

        yield return StartCoroutine(TextAM(text, spriteTutorials));

        text = LanguageSetting.tutorial2;
        yield return StartCoroutine(TextAM(text, spriteTutorials));

        text = LanguageSetting.tutorial3;

        yield return StartCoroutine(TextAM(text, spriteTutorials));

        img1.gameObject.SetActive(false);
        img2.gameObject.SetActive(true);
        img3.gameObject.SetActive(false);
        imgTutorial.gameObject.SetActive(false);
        txtTutorial.gameObject.SetActive(false);
        // Newuser ran just before this coroutine and created a level 3 pig, so a pig is found
        // here.
        foreach (GameObject animal in listAnimal)
        {
            if (animal.GetComponent<Animal>().name == "pig")
            {
                pannelTutorial.transform.GetChild(2).GetComponent<DrawCicle>().target = animal.transform;
                break;
            }
        }


        // The pig's state is forced before Feeding runs: ishungry set, hungry 1, timelvup -5 and
        // lv 3, the level Newuser gave it.
        Animal pet = pannelTutorial.transform.GetChild(2).GetComponent<DrawCicle>().target.GetComponent<Animal>();
        pet.ishungry = true;
        pet.hungry = 1;
        pet.timelvup = -5;
        pet.lv = 3;
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }
        pet.Feeding();



        pannelTutorial.transform.GetChild(2).GetComponent<DrawCicle>().target = null;

        text = LanguageSetting.tutorial4;

        yield return StartCoroutine(TextAM(text, spriteTutorials));

        img1.gameObject.SetActive(false);
        img2.gameObject.SetActive(true);
        img3.gameObject.SetActive(false);
        imgTutorial.gameObject.SetActive(false);
        txtTutorial.gameObject.SetActive(false);
        pet.InstantiateCoin();
        GameObject coin=null;
        waitClick = false;

        // Each frame it looks for any Coin in the scene and moves the pointer to it, hiding the
        // pointer when none exists; after the click the last coin found is collected, and if none
        // was found nothing is.
        while (!waitClick)
        {
            if (FindObjectOfType<Coin>() != null)
            {
                coin = FindObjectOfType<Coin>().gameObject;
                img2.gameObject.SetActive(true);
                img2.GetComponent<DrawCicle>().target = coin.transform;
            }
            else
            {
                img2.gameObject.SetActive(false);
            }
            yield return null;
        }

        img2.gameObject.SetActive(false);
        if (coin != null) coin.GetComponent<Coin>().Collectcoin();
        text = LanguageSetting.tutorial5;

        yield return StartCoroutine(TextAM(text, spriteTutorials));

        img1.gameObject.SetActive(false);
        img2.gameObject.SetActive(true);
        img3.gameObject.SetActive(false);
        imgTutorial.gameObject.SetActive(false);
        txtTutorial.gameObject.SetActive(false);

        // Pointer one unit above the store button; the store items used are child 0 of store1's
        // first child for the pig, child 2 for the lion and child 3 for the elephant.
        img2.transform.position = ui.btnstore.transform.position + Vector3.up;
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }

        ui.Button("store");

        img2.transform.position = ui.store1.transform.GetChild(0).transform.GetChild(0).transform.position + Vector3.up;
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }
        ui.BuyAnimal("pig");
        ui.Button("home");
        text = LanguageSetting.tutorial6;


        yield return StartCoroutine(TextAM(text, spriteTutorials));

        img1.gameObject.SetActive(false);
        img2.gameObject.SetActive(true);
        img3.gameObject.SetActive(false);
        imgTutorial.gameObject.SetActive(false);
        txtTutorial.gameObject.SetActive(false);
        foreach (GameObject animal in listAnimal)
        {
            if (animal.GetComponent<Animal>().name == "pig")
            {
                img2.GetComponent<DrawCicle>().target = animal.transform;
                break;
            }
        }

        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }
        // The timer is bound to the pig the pointer was moved to above; SetTime(3) and then Grow
        // act on it.
        pet = img2.GetComponent<DrawCicle>().target.GetComponent<Animal>();
        timer.SetActive(true);
        timer.GetComponent<Timer>().animal = pet;
        timer.GetComponent<Timer>().SetTime(3);
        img2.GetComponent<DrawCicle>().target = timer.GetComponent<Timer>().btnGrow.transform;

        waitClick = false;

        while (!waitClick)
        {
            yield return null;
        }
        timer.GetComponent<Timer>().Grow();

        img2.gameObject.SetActive(false);
        // AnimationWarning is run directly, so CreateMonster's tutorial check does not apply; the
        // next line expects at least one monster in listMonsterHome.
        yield return StartCoroutine(AnimationWarning());
        ui.Button("home");
        img2.GetComponent<DrawCicle>().target = listMonsterHome[0].transform;
        text = LanguageSetting.tutorial7;

        yield return StartCoroutine(TextAM(text, spriteTutorials2));
        text = LanguageSetting.tutorial8;
        yield return StartCoroutine(TextAM(text, spriteTutorials));

        img1.gameObject.SetActive(false);
        img2.gameObject.SetActive(true);
        img3.gameObject.SetActive(false);
        imgTutorial.gameObject.SetActive(false);
        txtTutorial.gameObject.SetActive(false);

        // Waits until every monster has been taken out of listMonsterHome by other code.
        while (listMonsterHome.Count != 0)
        {
            yield return null;
        }
        text = LanguageSetting.tutorial9;

        yield return StartCoroutine(TextAM(text, spriteTutorials2));
        text = LanguageSetting.tutorial10;

        yield return StartCoroutine(TextAM(text, spriteTutorials));

        img1.gameObject.SetActive(false);
        img2.gameObject.SetActive(true);
        img3.gameObject.SetActive(false);
        imgTutorial.gameObject.SetActive(false);
        txtTutorial.gameObject.SetActive(false);

        img2.transform.position = ui.btnstore.transform.position + Vector3.up;
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }

        ui.Button("store");

        img2.transform.position = ui.store1.transform.GetChild(0).transform.GetChild(3).transform.position + Vector3.up;
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }
        ui.BuyAnimal("elephant");
        ui.Button("home");

        pannelTutorial.SetActive(false);
        istutorial = false;
        tutorials = 4;
        ui.GetComponent<sparkscontroller>().SendData();
    }
    /// <summary>
    /// Second tutorial: buy a lion, open another home through AttackPlayer, start a fight, and wait
    /// until the player is back home; tutorials then becomes 6, so Tutorial() starts Tutorial4 on
    /// the next frame.
    /// </summary>
    IEnumerator Tutorial2()
    {

        istutorial = true;

        pannelTutorial.SetActive(true);

        string text = LanguageSetting.tutorial11;
        yield return StartCoroutine(TextAM(text, spriteTutorials));

        img1.gameObject.SetActive(false);
        img2.gameObject.SetActive(true);
        img3.gameObject.SetActive(false);
        imgTutorial.gameObject.SetActive(false);
        txtTutorial.gameObject.SetActive(false);
        img2.transform.position = ui.btnstore.transform.position + Vector3.up;
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }
        ui.Button("store");

        img2.transform.position = ui.store1.transform.GetChild(0).transform.GetChild(2).transform.position + Vector3.up;
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }
        ui.BuyAnimal("lion");
        ui.Button("home");

        // Fight spends attackableTime before gems, so granting 3 lets the tutorial fight cost no
        // gems.
        sparkscontroller.attackableTime = 3;
        img2.GetComponent<DrawCicle>().target = ui.GetComponent<sparkscontroller>().friend_btn.transform;
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }
        pannelTutorial.transform.GetChild(0).gameObject.SetActive(true);
        img2.GetComponent<DrawCicle>().target = null;
        img2.GetComponent<DrawCicle>().transform.position = img2.GetComponent<DrawCicle>().friendItem.transform.position + Vector3.up;
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }
        pannelTutorial.transform.GetChild(0).gameObject.SetActive(false);
        // AttackPlayer snapshots the own animals, builds the other home and sets IsEnemyhome
        // before this continues.
        yield return StartCoroutine(AttackPlayer());
        img2.gameObject.SetActive(false);

        yield return new WaitForSeconds(2f);
        img2.gameObject.SetActive(true);
        img2.GetComponent<DrawCicle>().target = null;
        img2.transform.position = new Vector3(3.5f, -4);
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }
        // After the click at (3.5, -4) both ui.Fight and the friend object's UpdateFight.Fight
        // run.
        ui.Fight();
        ui.GetComponent<sparkscontroller>().home_friend_obj.transform.GetChild(0).GetComponent<UpdateFight>().Fight();
        img2.gameObject.SetActive(false);

        yield return new WaitForSeconds(5f);
        pannelTutorial.SetActive(false);
        ui.GetComponent<sparkscontroller>().SendData();
        // The step counts as done only once IsEnemyhome is cleared.
        while (sparkscontroller.IsEnemyhome)
        {
            yield return null;
        }
        tutorials = 6;

    }
    /// <summary>
    /// Third tutorial: restores the name saved by AttackPlayer, adds seven level 1 animals, empties
    /// listAnimalSteal, then points at the goal button and opens the goal panel. tutorials becomes
    /// 8, which lets UpdateTutorial watch for the conditions of Tutorial6.
    /// </summary>
    IEnumerator Tutorial4()
    {
        yield return null;
        sparkscontroller.sp.User_name.text = nameTemp;
        CreateAnimal("pig", 1, Vector3.zero,0);
        CreateAnimal("pig", 1, Vector3.zero, 0);
        CreateAnimal("cow", 1, Vector3.zero, 0);
        CreateAnimal("cow", 1, Vector3.zero, 0);
        CreateAnimal("giraffe", 1, Vector3.zero, 0);
        CreateAnimal("elephant", 1, Vector3.zero, 0);
        CreateAnimal("lion", 1, Vector3.zero, 0);
        listAnimalSteal.Clear();

        istutorial = true;

        pannelTutorial.SetActive(true);

        string text = LanguageSetting.tutorial12;
        yield return StartCoroutine(TextAM(text, spriteTutorials));


        img1.gameObject.SetActive(false);
        img2.gameObject.SetActive(true);
        img3.gameObject.SetActive(false);
        imgTutorial.gameObject.SetActive(false);
        txtTutorial.gameObject.SetActive(false);
        img2.transform.position = ui.btnGoal.transform.position;
        waitClick = false;

        while (!waitClick)
        {
            yield return null;
        }
        ui.pannelGoal.SetActive(true);

        pannelTutorial.SetActive(false);
        istutorial = false;
        ui.GetComponent<sparkscontroller>().SendData();
        tutorials = 8;

    }

    /// <summary>
    /// Evolution tutorial, started by UpdateTutorial with the name of an animal that has a mature
    /// level 3 twin. It points at a mature animal of that name, binds the timer to it and calls
    /// CallSpaceship, then follows panelevolution through hidden, shown and hidden again.
    /// Afterwards it shows area 1 by setting cote, points at habitatSea, returns to area 0 and sets
    /// tutorials to 10.
    /// </summary>
    IEnumerator Tutorial6(string s)
    {
        Debug.Log("tutorial 6 " + s);
        img1 = pannelTutorial.transform.GetChild(1).GetComponent<Image>();
        img2 = pannelTutorial.transform.GetChild(2).GetComponent<Image>();
        img3 = pannelTutorial.transform.GetChild(4).GetComponent<Image>();
        btnNext = pannelTutorial.transform.GetChild(4).GetChild(0).GetComponent<Button>();

        // Set before the first yield, so UpdateTutorial, which needs istutorial false, cannot
        // start a second copy on the next frame.
        istutorial = true;

        pannelTutorial.SetActive(true);



        ui.Button("home");

        string text = LanguageSetting.tutorial13;
        yield return StartCoroutine(TextAM(text, spriteTutorials));

        img1.gameObject.SetActive(false);
        img2.gameObject.SetActive(true);
        img3.gameObject.SetActive(false);
        imgTutorial.gameObject.SetActive(false);
        txtTutorial.gameObject.SetActive(false);
        foreach (GameObject animal in listAnimal)
        {
            if (animal.GetComponent<Animal>().name == s && CheckAnimalMature(animal.GetComponent<Animal>()))
            {
                img2.GetComponent<DrawCicle>().target = animal.GetComponent<Animal>().transform;
                break;
            }
        }

        Debug.Log("TT1");
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }
        Debug.Log("TT2");
        timer.SetActive(true);
        timer.GetComponent<Timer>().animal = img2.GetComponent<DrawCicle>().target.GetComponent<Animal>();
        timer.GetComponent<Timer>().SetTime(3);
        img2.GetComponent<DrawCicle>().target = timer.GetComponent<Timer>().btnCallSpaceship.transform;
        waitClick = false;
        while (!waitClick)
        {
            yield return null;
        }
        Debug.Log("TT3");
        timer.GetComponent<Timer>().CallSpaceship();

        pannelTutorial.SetActive(false);

        // The three loops wait for the panel to be hidden, then shown, then hidden again before
        // the tutorial resumes.
        while (ui.panelevolution.activeSelf)
        {
            yield return null;

        }
        Debug.Log("TT4");
        while (!ui.panelevolution.activeSelf)
        {
            yield return null;

        }
        Debug.Log("TT4");

        while (ui.panelevolution.activeSelf)
        {
            yield return null;
        }
        Debug.Log("TT5");

        pannelTutorial.SetActive(true);

        cl.cote = 1;
        text = LanguageSetting.tutorial14;
        yield return StartCoroutine(TextAM(text, spriteTutorials));

        text = LanguageSetting.tutorial15;
        yield return StartCoroutine(TextAM(text, spriteTutorials));

        img1.gameObject.SetActive(false);
        img2.gameObject.SetActive(true);
        img3.gameObject.SetActive(false);
        imgTutorial.gameObject.SetActive(false);
        txtTutorial.gameObject.SetActive(false);
        img2.GetComponent<DrawCicle>().target = null;
        img2.transform.position = ui.habitatSea.transform.position;
        waitClick = false;

        while (!waitClick)
        {
            yield return null;
        }
        cl.cote = 0;
        ui.Button("home");

        yield return null;
        text = LanguageSetting.tutorial16;

        yield return StartCoroutine(TextAM(text, spriteTutorials));

        pannelTutorial.SetActive(false);
        tutorials = 10;
        istutorial = false;
    }

    /// <summary>
    /// Swaps in a scripted home: ClearPet(true) snapshots and removes the own animals, and after
    /// one second two level 1 pigs appear, level is set to 2, the friend home object is shown and
    /// the home panel hidden. The player's displayed name goes to nameTemp before it is replaced,
    /// and IsEnemyhome is set last.
    /// </summary>
    IEnumerator AttackPlayer()
    {
        ClearPet(true);


        sparkscontroller.isCallLoading = true;

        yield return new WaitForSeconds(1f);

        sparkscontroller.sp.User_avarta.sprite = targetavarta;
        level = 2;
        CreateAnimal("pig", 1, Vector3.zero,0);
        CreateAnimal("pig", 1, Vector3.zero, 0);

        sparkscontroller.sp.home_friend_obj.SetActive(true);
        sparkscontroller.sp.homepanel.SetActive(false);

        nameTemp = sparkscontroller.sp.User_name.text;
        sparkscontroller.sp.User_name.text = "Tracy";

        sparkscontroller.IsEnemyhome = true;

    }

    /// <summary>
    /// Mature means hungry below 0, or hungry exactly 0 with timelvup below 0; hungry 0 with
    /// timelvup -1 is mature, while hungry 0 with timelvup 5, or hungry 1, is not.
    /// </summary>
    bool CheckAnimalMature(Animal animal)
    {
        if (animal.hungry < 0 || (animal.hungry <= 0 && animal.timelvup < 0))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs only at tutorials 8 with maxCote 1 and no tutorial running. It looks for two different
    /// animals with the same name, both at level 3 and both mature, starts Tutorial6 for that name,
    /// and returns at once so at most one copy starts.
    /// </summary>
    void UpdateTutorial()
    {
        if (maxCote == 1 && tutorials == 8 && !istutorial)
        {
            foreach (GameObject animal in listAnimal)
            {
                if (animal.GetComponent<Animal>().lv == maxCote * 3 && CheckAnimalMature(animal.GetComponent<Animal>()))
                {
                    foreach (GameObject animaltemp in listAnimal)
                    {
                        if (animaltemp != animal)
                            if (animal.GetComponent<Animal>().name == animaltemp.GetComponent<Animal>().name && animaltemp.GetComponent<Animal>().lv == maxCote * 3 && CheckAnimalMature(animaltemp.GetComponent<Animal>()))
                            {
                                StartCoroutine(Tutorial6(animal.GetComponent<Animal>().name));

                                return;
                            }
                    }
                }
            }

        }
    }



    /// <summary>
    /// level starts at 1 and adds floor(2^((lv - 1) / 3) * lv) per animal, the exponent using
    /// integer division; animals of levels 1, 4 and 9 add 1, 8 and 36, giving level 46. While
    /// another home is shown the snapshot in listAllanimal is summed instead of the animals on
    /// screen.
    /// </summary>
    public void CalcualtorLevel()
    {
        level = 1;
        if (!sparkscontroller.IsEnemyhome)
        {

            foreach (GameObject animal in listAnimal)
            {
                level += (int)(Mathf.Pow(2, (animal.GetComponent<Animal>().lv - 1) / 3) * animal.GetComponent<Animal>().lv);
            }
        }
        else
        {
            foreach (AnimalMature animal in listAllanimal)
            {
                level += (int)(Mathf.Pow(2, (animal.lv - 1) / 3) * animal.lv);
            }
        }
    }
    /// <summary>
    /// Per-frame driver: currency easing, quit key, tutorial and goal polling at the own home,
    /// level, camera and area effects, and finally the fight-end checks.
    /// </summary>
    void Update()
    {
        // Factor 5 * deltaTime closes about 8% of the gap each frame at 60 frames per second.
        coinSmooth = Mathf.Lerp(coinSmooth, (long)coin, Time.deltaTime * 5);
        gemSmooth = Mathf.Lerp(gemSmooth, (int)gem, Time.deltaTime * 5);

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ui.pannelQuit.SetActive(true);
        }


        // Copies the static sparkscontroller flags into instance fields every frame.
        isenemyhome = sparkscontroller.IsEnemyhome;
        islogin = sparkscontroller.isLogin;
        // Tutorial and goal progress only advance at the own home, unpaused, with hideUI set.
        if (!sparkscontroller.IsEnemyhome && !ispause && hideUI)
        {
            UpdateTutorial();
            UpdateGoal();

        }



        // Tutorial() is polled while logged in, with the loading panel hidden, downloads done and
        // hideUI set.
        if (sparkscontroller.isLogin && !ui.GetComponent<sparkscontroller>().loading_panel.activeSelf && downloadRS.isloadingdDone&&cl.hideUI)
        {
            Tutorial();
        }
        CalcualtorLevel();


        // Camera x follows the selected area at Pet.rangeCote units per area, at z = -10.
        Camera.main.transform.position = Vector3.right * Pet.rangeCote * cote - 10f * Vector3.forward;
        for (int i = 0; i < listObjectcote.Length; i++)
        {
            if (listObjectcote[i].cote == cote + 1)
            {
                listObjectcote[i].effect.SetActive(true);
            }
            else
            {
                listObjectcote[i].effect.SetActive(false);
            }
        }
        // A fight is lost when no raiders remain; it is won when no animals remain in the current
        // area or every raider has draw set. DrawAM clears isfight before its first yield, so only
        // one result starts per fight.
        if (isfight)
        {
            if (listMonster2.Count == 0)
            {
                StartCoroutine(DrawAM(false));
                return;
            }
            int countAnimal = 0;
            foreach (GameObject animal in listAnimal)
            {
                if ((animal.GetComponent<Animal>().lv - 1) / 3 == cote)
                    countAnimal++;
            }
            if (countAnimal == 0)
            {
                StartCoroutine(DrawAM(true));
                return;
            }
            countAnimal = 0;
            foreach (GameObject wolf in listMonster2)
            {
                if (!wolf.GetComponent<Wolf>().draw)
                {
                    countAnimal++;
                }
            }
            if (countAnimal == 0)
            {
                StartCoroutine(DrawAM(true));
                return;
            }
        }
    }
    /// <summary>
    /// Spawns the prefab for name at level lv, hidden and scaled to zero, adds it to listAnimal and
    /// returns it hidden. name must be one of the ten names below, and lv must be a valid index
    /// once reduced by one, for that name's prefab array.
    /// </summary>
    public GameObject CreateAnimal(string name, int lv, Vector3 position)
    {
        if (lv > maxlv)
        {
            maxlv = lv;
        }
        GameObject anim = null;
        if (name == "pig")
        {
            anim = Instantiate(prefabPig[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "cow")
        {
            anim = Instantiate(prefabCow[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "giraffe")
        {
            anim = Instantiate(prefabGiraffe[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "elephant")
        {
            anim = Instantiate(prefabElephant[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "lion")
        {
            anim = Instantiate(prefabLion[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "cat")
        {
            anim = Instantiate(prefabCat[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "dog")
        {
            anim = Instantiate(prefabDog[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "lion2")
        {
            anim = Instantiate(prefabLion2[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "elephant2")
        {
            anim = Instantiate(prefabElephant2[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "elephant3")
        {
            anim = Instantiate(prefabElephant3[lv - 1], position, Quaternion.identity) as GameObject;
        }
        anim.transform.localScale = Vector3.zero;
        anim.SetActive(false);
        Animal ani = anim.GetComponent<Animal>();
        ani.lv = lv;
        ani.name = name;

        listAnimal.Add(anim);
        return anim;
    }

    /// <summary>
    /// eff 0 leaves the animal visible; eff 1 sets levelup and hides it behind effAnimal for
    /// timeEffanimal seconds through createEffAnimal; eff 2 attaches an effBonusAnimal instance as
    /// a child.
    /// </summary>
    public void CreateAnimal(string name, int lv, Vector3 position, int eff)
    {
        if (lv > maxlv)
        {
            maxlv = lv;
        }
        GameObject anim = null;
        if (name == "pig")
        {
            anim = Instantiate(prefabPig[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "cow")
        {
            anim = Instantiate(prefabCow[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "giraffe")
        {
            anim = Instantiate(prefabGiraffe[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "elephant")
        {
            anim = Instantiate(prefabElephant[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "lion")
        {
            anim = Instantiate(prefabLion[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "cat")
        {
            anim = Instantiate(prefabCat[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "dog")
        {
            anim = Instantiate(prefabDog[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "lion2")
        {
            anim = Instantiate(prefabLion2[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "elephant2")
        {
            anim = Instantiate(prefabElephant2[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "elephant3")
        {
            anim = Instantiate(prefabElephant3[lv - 1], position, Quaternion.identity) as GameObject;
        }
        Animal ani = anim.GetComponent<Animal>();
        ani.lv = lv;
        ani.name = name;

        listAnimal.Add(anim);
        if (eff == 1)
        {
            ani.levelup = true;
            StartCoroutine(createEffAnimal(anim));
        }
        else if (eff == 2)
        {
            GameObject effbonus = (GameObject)Instantiate(effBonusAnimal, anim.transform.position, Quaternion.identity);
            effbonus.transform.parent = anim.transform;
        }
    }

    /// <summary>
    /// Rebuilds an animal from a record in the format GetstringAnimal writes: status, name, level,
    /// hungry and timelvup separated by single spaces, as in "alive pig 5 0 12". The animal is
    /// placed at x = -1 + 50 * area, so a level 5 animal (area 1) lands at x = 49, with a bonus
    /// effect. int.Parse throws when a numeric field is not a number.
    /// </summary>
    public void CreateAnimal(string petData)
    {
        //load pet lv 
        string[] values = petData.Split(' ');  //value[0]= alive or killed; value[1]=pet name; value[2]=pet level; 
        string status = values[0];
        string petName = values[1];
        int petlv = int.Parse(values[2]);
        int hungry = int.Parse(values[3]);
        int timelvup = int.Parse(values[4]);

        Vector3 instantiateanimalposition = Vector3.left + Vector3.right * ((petlv - 1) / 3) * 50;
        CreateAnimal(petName, petlv, instantiateanimalposition, true, timelvup, hungry);

    }
    /// <summary>
    /// Same spawning as the other overloads, then applies the saved timelvup and hungry; eff spawns
    /// effBonusAnimal at the animal's position without parenting it.
    /// </summary>
    public void CreateAnimal(string name, int lv, Vector3 position, bool eff, int timelvup, int hungry)
    {
        if (lv > maxlv)
        {
            maxlv = lv;
        }
        GameObject anim = null;
        if (name == "pig")
        {
            anim = Instantiate(prefabPig[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "cow")
        {
            anim = Instantiate(prefabCow[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "giraffe")
        {
            anim = Instantiate(prefabGiraffe[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "elephant")
        {
            anim = Instantiate(prefabElephant[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "lion")
        {
            anim = Instantiate(prefabLion[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "cat")
        {
            anim = Instantiate(prefabCat[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "dog")
        {
            anim = Instantiate(prefabDog[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "lion2")
        {
            anim = Instantiate(prefabLion2[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "elephant2")
        {
            anim = Instantiate(prefabElephant2[lv - 1], position, Quaternion.identity) as GameObject;
        }
        if (name == "elephant3")
        {
            anim = Instantiate(prefabElephant3[lv - 1], position, Quaternion.identity) as GameObject;
        }
        Animal ani = anim.GetComponent<Animal>();
        ani.lv = lv;
        ani.name = name;

        listAnimal.Add(anim);
        ani.timelvup = timelvup;
        ani.hungry = hungry;

        if (eff)
        {
            Instantiate(effBonusAnimal, anim.transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Spawns prefabEgg[0] at position for any name and stores lv + 1 and name on its Egg, so
    /// asking for level 2 gives an egg of level 3. The egg is not added to listAnimal.
    /// </summary>
    public GameObject CreateEgg(string name, int lv, Vector3 position, bool eff)
    {
        lv++;

        GameObject anim;
        GameObject egg = prefabEgg[0];

        anim = Instantiate(egg, position, Quaternion.identity) as GameObject;

        Egg ani = anim.GetComponent<Egg>();
        ani.lv = lv;
        ani.name = name;

        return anim;
    }

    public void NewAnimal(int n)
    {
        ui.Congratulation(n);
    }
    /// <summary>
    /// Hides the animal, plays effAnimal at its spot, and shows it again after timeEffanimal
    /// seconds unless it was destroyed in the meantime; a destroyed Unity object compares equal to
    /// null.
    /// </summary>
    IEnumerator createEffAnimal(GameObject fade)
    {
        fade.SetActive(false);
        Instantiate(effAnimal, fade.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(timeEffanimal);
        if (fade != null)
            fade.SetActive(true);
    }


    /// <summary>
    /// Spawns a coinBonus pickup worth value and collects it at once; value is narrowed to int for
    /// the Coin component.
    /// </summary>
    public void CreateEffectCollectCoin(long value, Vector3 position)
    {
        GameObject m = (GameObject)Instantiate(coinBonus, position, Quaternion.identity);
        m.GetComponent<Coin>().coin = (int)value;
        m.GetComponent<Coin>().Collectcoin();
    }
    public void CreateEffectCollectGem(int value, Vector3 position)
    {
        GameObject m = (GameObject)Instantiate(gemBonus, position, Quaternion.identity);
        m.GetComponent<Gemeff>().gem = value;
        m.GetComponent<Gemeff>().Collectgem();
    }
    /// <summary>
    /// Always spawns the floating label under canvas3 at unit scale; only a positive gem value adds
    /// a gem pickup, so the negative costs Fight passes show just the label.
    /// </summary>
    public void CreateEffect(string type, int value, Vector3 position)
    {
        GameObject obtainCoin = Instantiate(effCoin) as GameObject;
        obtainCoin.transform.parent = canvas3.transform;

        obtainCoin.transform.localScale = new Vector3(1, 1, 1);

        obtainCoin.GetComponent<EffectCoin>().SetValue(type, value, position);
        if (type == "gem" && value > 0)
        {
            CreateEffectCollectGem(value, position);
        }
    }
    /// <summary>
    /// A positive value spawns a coin pickup whatever type says; the label follows in every case.
    /// </summary>
    public void CreateEffect(string type, long value, Vector3 position)
    {
        if (value > 0)
        {
            CreateEffectCollectCoin(value, position);
        }

        GameObject obtainCoin = Instantiate(effCoin) as GameObject;
        obtainCoin.transform.parent = canvas3.transform;

        obtainCoin.transform.localScale = new Vector3(1, 1, 1);
        obtainCoin.GetComponent<EffectCoin>().SetValue(type, value, position);
    }
    public void CreateEffect(string type, string text, Vector3 position)
    {
        GameObject obtainCoin = Instantiate(effCoin) as GameObject;
        obtainCoin.transform.parent = canvas3.transform;

        obtainCoin.transform.localScale = new Vector3(1, 1, 1);
        obtainCoin.GetComponent<EffectCoin>().SetValue(type, text, position);
    }


    /// <summary>
    /// New-user start: destroys every animal and creates one level 3 pig. coin is set to
    /// GameSetting.defaultCoin, while gem is only raised to GameSetting.defaultGem, so a larger
    /// balance is kept. Level, per-animal arrays, goals, currentGoal and maxCote return to their
    /// starting values.
    /// </summary>
    public void Newuser()
    {
        foreach (GameObject anim in listAnimal)
        {
            Destroy(anim);
        }
        listAnimal.Clear();

        CreateAnimal("pig", 3, Vector3.zero,0);


        coin =GameSetting.defaultCoin;
        if ((int)gem < GameSetting.defaultGem)
        {
            gem = GameSetting.defaultGem;
        }

        level = 1;

        for (int i = 0; i < Pet.numPet; i++)
        {
            maxlvanimal[i] = 0;
            priceanimal[i] = 0;
        }

        for (int i = 0; i < Pet.maxcote; i++)
        {
            goal[i] = 0;
        }
        currentGoal = 0;
        maxCote = 0;

    }
    /// <summary>
    /// Full reset with seven level 1 animals; coin becomes defaultCoinReset and gem becomes
    /// defaultGem even when higher, and unlike Newuser it also empties listAnimalSteal.
    /// </summary>
    public void ResetGame()
    {


        foreach (GameObject anim in listAnimal)
        {
            Destroy(anim);
        }
        listAnimal.Clear();
        listAnimalSteal.Clear();

        CreateAnimal("pig", 1, Vector3.zero, 0);
        CreateAnimal("pig", 1, Vector3.zero, 0);
        CreateAnimal("cow", 1, Vector3.zero, 0);
        CreateAnimal("cow", 1, Vector3.zero, 0);
        CreateAnimal("elephant", 1, Vector3.zero, 0);
        CreateAnimal("lion", 1, Vector3.zero, 0);
        CreateAnimal("giraffe", 1, Vector3.zero, 0);

        coin = GameSetting.defaultCoinReset;
        gem = GameSetting.defaultGem;

        level = 1;

        for (int i = 0; i < Pet.numPet; i++)
        {
            maxlvanimal[i] = 0;
            priceanimal[i] = 0;
        }

        for (int i = 0; i < Pet.maxcote; i++)
        {
            goal[i] = 0;
        }
        currentGoal = 0;
        maxCote = 0;

    }

    /// <summary>
    /// Writes the record CreateAnimal(string) reads back, with timelvup truncated to int; a level 3
    /// pig with hungry 0 and timelvup 4.7 gives "alive pig 3 0 4".
    /// </summary>
    public string GetstringAnimal(Animal animal)
    {
        string s = "alive " + animal.name + " " + animal.lv + " " + animal.hungry + " " + (int)animal.timelvup;
        return s;
    }

    public string GetstringAnimal(AnimalMature animal)
    {
        string s = "alive " + animal.name + " " + animal.lv + " " + animal.hungry + " " + animal.timelvup;
        return s;
    }
    /// <summary>
    /// Starting a fight costs one attackableTime while any remain, otherwise
    /// GameSetting.GetGemAttack() gems; with too few gems the gem dialog opens and no fight starts.
    /// Each snapshot lion or lion2 in the current area then becomes a raider of the same level at
    /// random x -6 to -2 and y -4 to -1, shifted 50 units per area. Calling it during a fight ends
    /// it as a loss and destroys the raiders.
    /// </summary>
    public void Fight()
    {
        if (!isfight)
        {
            if (sparkscontroller.attackableTime > 0)
            {
                CreateEffect("energy", -1, new Vector3(3, -4) + cote * Vector3.right);
                sparkscontroller.attackableTime--;
            }
            else
            {
                if ((int)gem >= GameSetting.GetGemAttack())
                {
                    CreateEffect("gem", -GameSetting.GetGemAttack(), new Vector3(3, -4) + cote * Vector3.right);
                    gem -= GameSetting.GetGemAttack();
                }
                else
                {
                    ui.DialogMoreGem();
                    return;
                }

            }

            SoundManager.sm.Play(SoundManager.sm.monsterStealAppear);
            isfight = true;
            foreach (AnimalMature animal in listAllanimal)
            {
                if (animal.name == "lion" && (animal.lv - 1) / 3 == cote)
                {
                    GameObject wolf = (GameObject)Instantiate(prefabMonsterSteal[animal.lv - 1], new Vector3(UnityEngine.Random.Range(-6f, -2f), UnityEngine.Random.Range(-1f, -4f)) + cote * Vector3.right * 50, Quaternion.identity);
                    wolf.GetComponent<Wolf>().lv = animal.lv;
                    wolf.GetComponent<Wolf>().name = "lion";
                    listMonster2.Add(wolf);
                }
                else if (animal.name == "lion2" && (animal.lv - 1) / 3 == cote)
                {
                    GameObject wolf = (GameObject)Instantiate(prefabMonsterSteal2[animal.lv - 1], new Vector3(UnityEngine.Random.Range(-6f, -2f), UnityEngine.Random.Range(-1f, -4f)) + cote * Vector3.right * 50, Quaternion.identity);
                    wolf.GetComponent<Wolf>().lv = animal.lv;
                    wolf.GetComponent<Wolf>().name = "lion2";
                    listMonster2.Add(wolf);
                }
            }
        }
        else
        {
            Draw(false);
            foreach (GameObject monster in listMonster2)
            {
                Destroy(monster);
            }
            listMonster2.Clear();
        }

    }
    /// <summary>
    /// Clears isfight at once, flags every raider with draw, then waits five seconds before Draw
    /// settles the result.
    /// </summary>
    IEnumerator DrawAM(bool result)
    {
        isfight = false;
        foreach (GameObject monster in listMonster2)
        {
            monster.GetComponent<Wolf>().draw = true;
        }
        yield return new WaitForSeconds(5);
        Draw(result);

    }
    /// <summary>
    /// Settles a fight. A win fills the win panel, pays coins and gems and reports the captured
    /// animals' sale value; a loss lists every lost raider in the area as a lion record. Both paths
    /// call EndAttack, then the captured list and the lost raider list are emptied.
    /// </summary>
    public void Draw(bool result)
    {
        iswin = result;
        if (result)
        {
            SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Fight", "Win", (cl.cote + 1).ToString());
            // numanimalrest sets both the reward divisor and how many effectYouWon children play:
            // it starts at 3, drops by one unless exactly three animals were captured, and drops
            // again if any raider was lost.
            int numanimalrest = 3;
            int winlv = 1;
            int coinreward = 100;
            SoundManager.sm.Play(SoundManager.sm.victory);



            long income = 0;

            ui.fightwin.SetActive(true);
            Transform panelanimalfightwin = ui.fightwin.transform.GetChild(2).transform;
            Transform panelmonsterfightwin = ui.fightwin.transform.GetChild(3).transform;
            // Counts per animal id and level go into k here; k is replaced by the raider table
            // further down.
            int[] k = new int[Pet.numPet * Pet.maxlv];
            for (int l = 0; l < Pet.numPet * Pet.maxlv; l++)
            {
                k[l] = 0;
            }
            int m = 0;
            int n = 0;
            List<string> winpet = new List<string>();
            // Each captured animal adds its Pet.GetPriceSale price to income and fills win slot m
            // + 1 with its Idle skeleton frozen at time scale 0; ids match GetSkeletonDataAsset,
            // and a name not listed counts as pig.
            foreach (AnimalMature animal in listAnimalExpand)
            {



                int animalid = 0;
                if (animal.name == "pig")
                {
                    animalid = 0;
                    income += Pet.GetPriceSale(animal.lv, "pig");
                }
                else if (animal.name == "cow")
                {
                    animalid = 1;
                    income += Pet.GetPriceSale(animal.lv, "cow");
                }
                else if (animal.name == "lion")
                {
                    animalid = 2;
                    income += Pet.GetPriceSale(animal.lv, "lion");
                }
                else if (animal.name == "elephant")
                {
                    animalid = 3;
                    income += Pet.GetPriceSale(animal.lv, "elephant");
                }
                else if (animal.name == "dog")
                {
                    animalid = 4;
                    income += Pet.GetPriceSale(animal.lv, "dog");
                }
                else if (animal.name == "giraffe")
                {
                    animalid = 5;
                    income += Pet.GetPriceSale(animal.lv, "giraffe");
                }
                else if (animal.name == "cat")
                {
                    income += Pet.GetPriceSale(animal.lv, "cat");
                    animalid = 6;
                }
                else if (animal.name == "lion2")
                {
                    income += Pet.GetPriceSale(animal.lv, "lion2");
                    animalid = 7;
                }
                else if (animal.name == "elephant2")
                {
                    income += Pet.GetPriceSale(animal.lv, "elephant2");
                    animalid = 8;
                }
                else if (animal.name == "elephant3")
                {
                    income += Pet.GetPriceSale(animal.lv, "elephant3");
                    animalid = 9;
                }

                k[animalid * Pet.maxlv + animal.lv - 1]++;
                GameObject winAnimal = ui.fightwin.transform.GetChild(m + 1).gameObject;
                winAnimal.GetComponent<SkeletonAnimation>().skeletonDataAsset = listSkeletonData[animalid * Pet.maxlv + animal.lv - 1];

                winAnimal.GetComponent<SkeletonAnimation>().AnimationName = "Idle";
                winAnimal.GetComponent<SkeletonAnimation>().Reset();
                winAnimal.GetComponent<SkeletonAnimation>().timeScale = 0;
                winpet.Add(GetstringAnimal(animal));

                m++;
            }
            // Records of the captured animals go to oWnerLostPet_Json under "pet".
            sparkscontroller.sp.oWnerLostPet_Json.AddStringList("pet",winpet);
            if (m != 3)
            {
                numanimalrest--;
            }
            // Slots 1 to 3 are laid out around child 6: one animal centred, two at 2 units either
            // side, three at -4, 0 and +4.
            if (m == 0)
            {
                ui.fightwin.transform.GetChild(3).gameObject.SetActive(false);
                ui.fightwin.transform.GetChild(2).gameObject.SetActive(false);
                ui.fightwin.transform.GetChild(1).gameObject.SetActive(false);
            }
            else if (m == 1)
            {
                ui.fightwin.transform.GetChild(2).gameObject.SetActive(false);
                ui.fightwin.transform.GetChild(3).gameObject.SetActive(false);
                ui.fightwin.transform.GetChild(1).gameObject.SetActive(true);
                ui.fightwin.transform.GetChild(1).transform.position = ui.fightwin.transform.GetChild(6).transform.position;
            }
            else if (m == 2)
            {
                ui.fightwin.transform.GetChild(3).gameObject.SetActive(false);
                ui.fightwin.transform.GetChild(1).gameObject.SetActive(true);
                ui.fightwin.transform.GetChild(1).transform.position = ui.fightwin.transform.GetChild(6).transform.position + Vector3.left * 2f;
                ui.fightwin.transform.GetChild(2).gameObject.SetActive(true);
                ui.fightwin.transform.GetChild(2).transform.position = ui.fightwin.transform.GetChild(6).transform.position + Vector3.right * 2f;
            }
            else if (m == 3)
            {
                ui.fightwin.transform.GetChild(1).gameObject.SetActive(true);
                ui.fightwin.transform.GetChild(1).transform.position = ui.fightwin.transform.GetChild(6).transform.position + Vector3.left * 4f;
                ui.fightwin.transform.GetChild(2).gameObject.SetActive(true);
                ui.fightwin.transform.GetChild(2).transform.position = ui.fightwin.transform.GetChild(6).transform.position;
                ui.fightwin.transform.GetChild(3).gameObject.SetActive(true);
                ui.fightwin.transform.GetChild(3).transform.position = ui.fightwin.transform.GetChild(6).transform.position + Vector3.right * 4f;
            }

            k = new int[Pet.maxlv * 2];
            for (int j = 0; j < Pet.maxlv; j++)
            {
                k[j] = 0;
            }
            // A lost raider of level lv is counted in k[lv - 1].
            foreach (int i in listMonsterDie)
            {
                k[i - 1]++;
            }

            if (listMonsterDie.Count > 0)
            {
                numanimalrest--;

            }
            Debug.Log("DRAW5");
            // (i % Pet.maxlv) / 3 picks, in each half of k, the three levels of the current area;
            // in area 1 that is i = 3, 4 and 5, levels 4 to 6. Every match fills the next panel
            // slot, but only the first half sets a skeleton, the lion of level i + 1, since lion
            // is id 2.
            for (int i = 0; i < Pet.maxlv * 2; i++)
            {
                if (i % Pet.maxlv / 3 == cote)

                {
                    GameObject panelanimalwinorlose = ui.fightwin.transform.GetChild(5).transform.GetChild(n).gameObject;
                    n++;
                    panelanimalwinorlose.transform.GetChild(0).GetComponent<Text>().text = "X" + k[i];
                    if (i < Pet.maxlv)
                    {

                        panelanimalwinorlose.transform.GetChild(1).GetComponent<SkeletonAnimation>().skeletonDataAsset = listSkeletonData[i + Pet.maxlv * 2];
                        panelanimalwinorlose.transform.GetChild(1).GetComponent<SkeletonAnimation>().AnimationName = "Idle";
                        panelanimalwinorlose.transform.GetChild(1).GetComponent<SkeletonAnimation>().Reset();
                        panelanimalwinorlose.transform.GetChild(1).GetComponent<SkeletonAnimation>().timeScale = 0;
                    }
                }
            }

            // Reward by maxCote: 200 coins and 1 gem at 0, then 500 and 2, 1000 and 3, 1500 and 4,
            // 2000 and 5, 2500 and 6, 3000 and 7; any other value falls back to the first tier.
            switch (maxCote)
            {
                case 0:
                    coinreward = 200;
                    winlv = 1;
                    break;
                case 1:
                    coinreward = 500;
                    winlv = 2;
                    break;
                case 2:
                    coinreward = 1000;
                    winlv = 3;
                    break;
                case 3:
                    coinreward = 1500;
                    winlv = 4;
                    break;
                case 4:
                    coinreward = 2000;
                    winlv = 5;
                    break;
                case 5:
                    coinreward = 2500;
                    winlv = 6;
                    break;
                case 6:
                    coinreward = 3000;
                    winlv = 7;
                    break;
                default:
                    coinreward = 200;
                    winlv = 1;
                    break;
            }
            // Integer division: at maxCote 2, a rest of 2 pays 500 coins and 1 gem, a rest of 1
            // pays 250 coins and 0 gems, and 3 keeps 1000 and 3.
            if (numanimalrest == 2)
            {
                coinreward /= 2;
                winlv /= 2;
            }
            else if (numanimalrest == 1)
            {
                coinreward = coinreward / 4;
                winlv = winlv / 4;
            }

            coin += coinreward;
            gem += winlv;

            ui.fightwin.GetComponent<YouWon>().txtCoinReward.text = coinreward.ToString();
            ui.fightwin.GetComponent<YouWon>().txtGemReward.text = winlv.ToString();

            // One child of effectYouWon is shown for each point of numanimalrest, with
            // PlayAnimation given 0.5, 1.0 and 1.5 in turn.
            GameObject effectYouWon = ui.fightwin.transform.GetChild(9).gameObject;
            if (numanimalrest == 1)
            {
                effectYouWon.transform.GetChild(0).gameObject.SetActive(true);
                effectYouWon.transform.GetChild(0).GetComponent<AnimationPock>().PlayAnimation(0.5f, effwin);
                effectYouWon.transform.GetChild(1).gameObject.SetActive(false);
                effectYouWon.transform.GetChild(2).gameObject.SetActive(false);
            }
            else if (numanimalrest == 2)
            {
                effectYouWon.transform.GetChild(0).gameObject.SetActive(true);
                effectYouWon.transform.GetChild(0).GetComponent<AnimationPock>().PlayAnimation(0.5f, effwin);
                effectYouWon.transform.GetChild(1).gameObject.SetActive(true);
                effectYouWon.transform.GetChild(1).GetComponent<AnimationPock>().PlayAnimation(1.0f, effwin);
                effectYouWon.transform.GetChild(2).gameObject.SetActive(false);
            }
            else if (numanimalrest == 3)
            {
                effectYouWon.transform.GetChild(0).gameObject.SetActive(true);
                effectYouWon.transform.GetChild(0).GetComponent<AnimationPock>().PlayAnimation(0.5f, effwin);
                effectYouWon.transform.GetChild(1).gameObject.SetActive(true);
                effectYouWon.transform.GetChild(1).GetComponent<AnimationPock>().PlayAnimation(1.0f, effwin);
                effectYouWon.transform.GetChild(2).gameObject.SetActive(true);
                effectYouWon.transform.GetChild(2).GetComponent<AnimationPock>().PlayAnimation(1.5f, effwin);
            }
            else
            {
                effectYouWon.transform.GetChild(0).gameObject.SetActive(false);
                effectYouWon.transform.GetChild(1).gameObject.SetActive(false);
                effectYouWon.transform.GetChild(2).gameObject.SetActive(false);
            }
            // income is the summed sale price of the captured animals.
            ui.GetComponent<sparkscontroller>().EndAttack(income);
        }
        else
        {
            SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Fight", "Lost", (cl.cote + 1).ToString());
            SoundManager.sm.Play(SoundManager.sm.defect);
            ui.fightlose.SetActive(true);
            Transform panelanimalfightlose = ui.fightlose.transform.GetChild(2).transform;
            Transform panelmonsterfightlose = ui.fightlose.transform.GetChild(3).transform;
            int numanimalrest = 0;
            int[] k = new int[105];
            k = new int[Pet.maxlv * 2];
            for (int l = 0; l < Pet.maxlv * 2; l++)
            {
                k[l] = 0;
            }
            foreach (int i in listMonsterDie)
            {
                k[i - 1]++;
            }
            int n = 0;
            List<string> loselist = new List<string>();
            // Same area filter as the win path, but n advances only for the first half; each lost
            // raider there adds one lion record of its level.
            for (int i = 0; i < Pet.maxlv * 2; i++)
            {
                if (i % Pet.maxlv / 3 == cote)

                {
                    GameObject winAnimal = panelmonsterfightlose.transform.GetChild(n).gameObject;
                    winAnimal.transform.GetChild(0).GetComponent<Text>().text = "X" + k[i];
                    if (i < Pet.maxlv)
                    {
                        winAnimal.transform.GetChild(1).GetComponent<SkeletonAnimation>().skeletonDataAsset = listSkeletonData[i + Pet.maxlv * 2];
                        // Each lost raider is reported as a lion record of its level, with fixed
                        // hunger and timer values.
                        for (int j = 0; j < k[i]; j++) loselist.Add("alive lion " + (i + 1).ToString() + " 99 9999");
                        winAnimal.transform.GetChild(1).GetComponent<SkeletonAnimation>().AnimationName = "Idle";
                        winAnimal.transform.GetChild(1).GetComponent<SkeletonAnimation>().Reset();
                        n++;
                    }
                }
            }

            // The lose records go to playerLostMonters_Json under "pet", and EndAttack gets no
            // income.
            sparkscontroller.sp.playerLostMonters_Json.Add("pet",loselist);
            ui.GetComponent<sparkscontroller>().EndAttack(0);
        }
        isfight = false;

        // Counts snapshot animals in the first captured animal's area on top of cote, then steps
        // through the captured list logging whether each falls below 30; no animal is created or
        // stored here before the list is cleared.
        if (listAnimalExpand.Count > 0)
        {
            int animalcote = (listAnimalExpand[0].lv - 1) / 3;
            int ii = cote;

            foreach (AnimalMature animal in listAllanimal)
            {
                if ((animal.lv - 1) / 3 == animalcote)
                {
                    ii++;
                }
            }

            foreach (AnimalMature animalnew in listAnimalExpand)
            {
                if (ii < 30)
                {
                    ii++;
                    Debug.Log("Add pet cote" + ii);
                }
                else
                {
                    Debug.Log("Add pet warhouse" + ii);
                }
            }


            listAnimalExpand.Clear();
        }
        listMonsterDie.Clear();
    }

    /// <summary>
    /// Zeroes every entry of priceanimal without touching maxlvanimal.
    /// </summary>
    public void ResetCoin()
    {
        for (int i = 0; i < Pet.numPet; i++)
        {
            priceanimal[i] = 0;
        }
    }

    /// <summary>
    /// Abbreviates with two decimals from 1,000, 1,000,000, 10^9 and 10^12 upward: 1500 gives "1.50
    /// k", 2,340,000 gives "2.34 m", 999 gives "999". The long is converted to float first, and
    /// ToString uses the current culture's decimal separator.
    /// </summary>
    public static string ConvertString(long coin)
    {
        float convert = coin;
        if (convert >= 1000000000000)
        {
            return (convert / 1000000000000).ToString("0.00") + " t";
        }
        else if (convert >= 1000000000)
        {
            return (convert / 1000000000).ToString("0.00") + " b";
        }
        else if (convert >= 1000000)
        {
            return (convert / 1000000).ToString("0.00") + " m";
        }
        else if (convert >= 1000)
        {
            return (convert / 1000).ToString("0.00") + " k";
        }
        else
        {
            return convert.ToString("0");
        }
    }
    /// <summary>
    /// Ids: pig 0, cow 1, lion 2, elephant 3, dog 4, giraffe 5, cat 6, lion2 7, elephant2 8,
    /// elephant3 9, with any other name treated as 0. The index is animalid * Pet.maxlv + lv - 1,
    /// so a level 2 lion is entry 2 * Pet.maxlv + 1.
    /// </summary>
    public SkeletonDataAsset GetSkeletonDataAsset(string name, int lv)
    {
        int animalid = 0;
        if (name == "pig")
        {
            animalid = 0;
        }
        else if (name == "cow")
        {
            animalid = 1;
        }
        else if (name == "lion")
        {
            animalid = 2;
        }
        else if (name == "elephant")
        {
            animalid = 3;
        }
        else if (name == "dog")
        {
            animalid = 4;
        }
        else if (name == "giraffe")
        {
            animalid = 5;
        }
        else if (name == "cat")
        {
            animalid = 6;
        }
        else if (name == "lion2")
        {
            animalid = 7;
        }
        else if (name == "elephant2")
        {
            animalid = 8;
        }
        else if (name == "elephant3")
        {
            animalid = 9;
        }
        return listSkeletonData[animalid * Pet.maxlv + lv - 1];
    }

    /// <summary>
    /// Full once the number of animals in area cote reaches Pet.maxPet.
    /// </summary>
    public bool CheckFullPet(int cote)
    {
        int count = 0;
        foreach (GameObject animal in listAnimal)
        {
            if ((animal.GetComponent<Animal>().lv - 1) / 3 == cote) count++;
        }
        if (count >= Pet.maxPet)
        {

            return true;
        }
        return false;
    }
    /// <summary>
    /// True when adding numpet more animals would pass the limit, that is when count + numpet &gt;
    /// Pet.maxPet.
    /// </summary>
    public bool CheckFullPet(int cote, int numpet)
    {
        int count = 0;
        foreach (GameObject animal in listAnimal)
        {
            if ((animal.GetComponent<Animal>().lv - 1) / 3 == cote) count++;
        }
        if (count > Pet.maxPet - numpet)
        {

            return true;
        }
        return false;
    }
    /// <summary>
    /// Same test with the area taken from the level in a record such as "alive pig 5 0 12", where
    /// level 5 means area 1.
    /// </summary>
    public bool CheckFullPet(string dataPet, int petNum)
    {
        string[] values = dataPet.Split(' ');  //value[0]= alive or killed; value[1]=pet name; value[2]=pet level; 
        int petlv = int.Parse(values[2]);
        int cote = (petlv - 1) / 3;
        int count = 0;
        foreach (GameObject animal in listAnimal)
        {
            if ((animal.GetComponent<Animal>().lv - 1) / 3 == cote) count++;
        }
        if (count > Pet.maxPet - petNum)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Counts animals named name at the top level of area cote, cote * 3 + 3, caps the count at
    /// number and returns the fraction; with number 6, three level 3 pigs in area 0 give 0.5 and
    /// eight give 1.
    /// </summary>
    public float CheckGoalComplete(string name, int cote, int number)
    {
        int percent = 0;
        foreach (GameObject animal in listAnimal)
        {
            if (animal.GetComponent<Animal>().name == name && animal.GetComponent<Animal>().lv == cote * 3 + 3)
            {
                percent++;
            }
        }

        if (percent > number)
        {
            percent = number;
        }
        return (float)percent / (float)number;
    }

    /// <summary>
    /// goal[currentGoal] is a three-bit mask, bit 0 for target A, bit 1 for B and bit 2 for C; 7
    /// means all are met, and then the next habitat is unlocked every frame until NewGoal advances.
    /// Once a bit is set its target is no longer checked. Nothing happens from currentGoal 7 on.
    /// </summary>
    public void UpdateGoal()
    {
        if (currentGoal >= 7)
        {
            return;
        }
        if (goal[currentGoal] == 7)
        {
            ui.UnlockHabitat(currentGoal + 1);
            return;
        }

        int a = 0;
        int b = 0;
        int c = 0;
        // Goal 5, binary 101, gives a = 1, b = 0, c = 1, so only target B is checked below.
        a = goal[currentGoal] % 2;
        b = (goal[currentGoal] / 2) % 2;
        c = (goal[currentGoal] / 4) % 2;
        // Each goal names an animal, an area and a required count for targets A, B and C.
        if (currentGoal == 0)
        {
            if (a == 0)
            {
                percentA = CheckGoalComplete("pig", 0, 6);
            }
            if (b == 0)
            {
                percentB = CheckGoalComplete("giraffe", 0, 4);
            }
            if (c == 0)
            {
                percentC = CheckGoalComplete("elephant", 0, 4);
            }
        }
        else if (currentGoal == 1)
        {
            if (a == 0)
            {
                percentA = CheckGoalComplete("cow", 1, 6);
            }
            if (b == 0)
            {
                percentB = CheckGoalComplete("dog", 1, 4);
            }
            if (c == 0)
            {
                percentC = CheckGoalComplete("lion", 1, 4);
            }
        }
        else if (currentGoal == 2)
        {
            if (a == 0)
            {
                percentA = CheckGoalComplete("pig", 2, 6);
            }
            if (b == 0)
            {
                percentB = CheckGoalComplete("giraffe", 2, 4);
            }
            if (c == 0)
            {
                percentC = CheckGoalComplete("elephant", 2, 4);
            }
        }
        else if (currentGoal == 3)
        {
            if (a == 0)
            {
                percentA = CheckGoalComplete("cow", 3, 6);
            }
            if (b == 0)
            {
                percentB = CheckGoalComplete("dog", 3, 4);
            }
            if (c == 0)
            {
                percentC = CheckGoalComplete("lion", 3, 4);
            }
        }
        else if (currentGoal == 4)
        {
            if (a == 0)
            {
                percentA = CheckGoalComplete("pig", 4, 6);
            }
            if (b == 0)
            {
                percentB = CheckGoalComplete("cat", 4, 2);
            }
            if (c == 0)
            {
                percentC = CheckGoalComplete("elephant3", 4, 4);
            }
        }
        else if (currentGoal == 5)
        {
            if (a == 0)
            {
                percentA = CheckGoalComplete("cow", 5, 6);
            }
            if (b == 0)
            {
                percentB = CheckGoalComplete("cat", 5, 4);
            }
            if (c == 0)
            {
                percentC = CheckGoalComplete("lion", 5, 4);
            }
        }
        else if (currentGoal == 6)
        {
            if (a == 0)
            {
                percentA = CheckGoalComplete("elephant", 6, 4);
            }
            if (b == 0)
            {
                percentB = CheckGoalComplete("cat", 6, 4);
            }
            if (c == 0)
            {
                percentC = CheckGoalComplete("elephant3", 6, 4);
            }
        }
        // Casting a fraction to int gives 1 only at exactly 1.0, so a bit is set only when its
        // target is fully met; a goal at 5 whose B target reaches 1.0 becomes 7.
        if (a == 0)
        {
            a = (int)percentA;
        }
        if (b == 0)
        {
            b = (int)percentB;
        }
        if (c == 0)
        {
            c = (int)percentC;
        }
        goal[currentGoal] = 4 * c + 2 * b + a;
    }

    /// <summary>
    /// Advances to the next goal and sets maxCote to the new index, which picks the fight reward
    /// tier and gates UpdateTutorial.
    /// </summary>
    public void NewGoal()
    {
        currentGoal++;
        maxCote = currentGoal;
    }
}
