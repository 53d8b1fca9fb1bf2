/*
 * Drives one farm animal's life through levels grouped in threes: each group of three levels lives
 * in its own cote, a 50-unit strip along x chosen by (lv - 1) / 3. Start sizes the animal with
 * Reskin, then Update each frame handles starving and fleeing monsters before handing off to one
 * per-species routine that runs the hunger countdown, animation switching, wandering and coin or
 * gem drops. Feeding resets a hunger cycle, and Grow either spawns the next level or marks a
 * third-level animal ready to fuse. CallSpaceship pairs two ready animals and runs the
 * MoveNextPoint coroutine, which pauses the game and spawns one animal a level up in the next
 * cote.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;

public class Animal : MonoBehaviour
{
    public Sprite spriteHungry;
    public Sprite spriteHeart;
    public GameObject objTimer;
    public GameObject objHealth;
    public GameObject coin;
    public GameObject exp;
    public GameObject gem;
    /// <summary>
    /// Gem drops per second for cats, set in Start from Pet.GetGps, so a gem appears every 1 / gps
    /// seconds.
    /// </summary>
    public float gps;

    /// <summary>
    /// Coin rate used by InstantiateCoin; each drop is worth cps * 20 / 60, truncated.
    /// </summary>
    public int cps;

    public int lv = 1;
    public string name = "pig";

    [System.NonSerialized]
    public float timelvup = 9999f;

    [System.NonSerialized]
    public int hungry = 99999;
    public float timeIdle1min = 1f;
    public float timeIdle1max = 1f;
    public float idle1Scale = 1f;
    public float timeIdle2min = 1f;
    public float timeIdle2max = 1f;
    public float idle2Scale = 1f;
    public float timeRunmin = 2f;
    public float timeRunmax = 4f;
    public float runScale = 1f;
    public float eatScale = 1f;
    /// <summary>
    /// Spine skeleton taken from child 0 in Awake; child 0 is also hidden whenever another cote is
    /// on screen.
    /// </summary>
    private SkeletonAnimation animation;
    /// <summary>
    /// Icon from child 1, showing the hungry or heart sprite, or nothing.
    /// </summary>
    private SpriteRenderer sprite;
    /// <summary>
    /// Cote index (lv - 1) / 3, fixed in Start; every world position is shifted right by offsetcote
    /// * 50.
    /// </summary>
    private int offsetcote;
    private float distancebg = 50;

    private Vector3 offset;
    /// <summary>
    /// Centre and half-extents of the wander box, set per species in Reskin and read by
    /// GetNextPoint.
    /// </summary>
    private Vector3 machineHybrid = new Vector3(6, -4);
    public Vector3 nextPosition;
    private Vector3 center;
    private float w;
    private float h;
    public float speed = 1;

    /// <summary>
    /// Seconds since the last coin or gem drop; Awake seeds it between -10 and 10 so animals don't
    /// all drop at once.
    /// </summary>
    private float timeInstantiate;

    private float timeclick = -1f;

    public int timehungry;

    public GameObject effele;
    public GameObject effdie;
    public bool levelup;
    /// <summary>
    /// Point the animal runs to while a monster is in its cote, kept inside this cote by GetPoint
    /// plus the cote shift.
    /// </summary>
    private Vector3 point3;
    /// <summary>
    /// Shared countdown for the run and idle phases; in elephant attack mode it counts up instead,
    /// as the attack cooldown.
    /// </summary>
    private float time;
    [System.NonSerialized]
    public bool ishungry;
    [System.NonSerialized]
    public bool islvup;

    /// <summary>
    /// Giraffe only: true while it is heading to feed a chosen target.
    /// </summary>
    private bool isbusy;
    public Transform target;

    /// <summary>
    /// True while AnimationEat is running, so the eat coroutine is not started twice.
    /// </summary>
    private bool isanimation;
    public bool isaliases;

    /// <summary>
    /// Set on a hungry animal once a giraffe has claimed it, and cleared by Feeding or by the
    /// giraffe's OnDestroy.
    /// </summary>
    public bool istarget;
    public bool isattack;
    public int health;
    public int fullhealth;
    private GameObject healthbar;

    private float speedAttact;

    private float timeRun;
    private float timeIdle;

    private Vector3 offsetMouse;
    public GameObject effdie2;

    /// <summary>
    /// Set during fusion and after Grow; it stops Update, taps, drags and further Grow calls.
    /// </summary>
    private bool isdestroy;
    Hybridmachine hybridmachine;
    private static Dictionary<string, int> pr;
    // Use this for initialization
    void Awake()
    {
        // The prefab layout is fixed: child 0 holds the skeleton and child 1 holds the sprite
        // icon.
        animation = transform.GetChild(0).GetComponent<SkeletonAnimation>();
        sprite = transform.GetChild(1).GetComponent<SpriteRenderer>();
        timeInstantiate = Random.Range(-10f, 10f);
    }
    /// <summary>
    /// Fills in stats from level and name, resolves the sentinels, sets the size and picks the
    /// wander box. Start calls it before positioning, because the placement reads offset.
    /// </summary>
    void Reskin()
    {
        timehungry= Pet.GetTimeEvolution(lv, name);
        cps= Mathf.RoundToInt( Pet.GetCps(name, lv));
        if (timelvup == 9999f)
        {
            timelvup =30;
        }
        if (hungry == 99999)
        {
            // Turns the evolution time into a count of 30-second cycles, rounded up, minus one.
            // For timehungry 100: (100 + 29) / 30 = 4, minus 1 gives 3.
            hungry =(timehungry+30-1) / 30-1;
        }
        fullhealth = Pet.Gethealth(lv, name);
        ResetHealth();
        float scale;
        // The first level of each group of three (1, 4, 7, ...) is drawn at 0.6, and the other two
        // at 0.7; this same rule is repeated wherever facing is flipped.
        if ((lv - 1) % 3 == 0)
        {
            scale = 0.6f;
        }
        else
        {
            scale = 0.7f;
        }
        transform.localScale = new Vector3(scale, scale, 0);
        // offset is the wander-box centre within the cote, and w and h are half-width and
        // half-height. An h of 0 keeps the animal on one horizontal line.
        switch (name)
        {
            case "pig":
                
                offset = new Vector3(-2, -2);
                w = 4;
                h = 1.5f;
                break;
            case "cow":
                
                offset = new Vector3(-2, 1);
                w = 4;
                h = 1.5f;
                break;
            case "giraffe":
                offset = new Vector3(0, 0);
                w = 6;
                h = 3f;
                break;
            case "elephant":
            case "elephant2":
            case "elephant3":
                
                offset = new Vector3(0, 0);
                w = 6;
                h = 0f;
                
                break;

            case "lion":
            case "lion2":
                
                offset = new Vector3(6, -2.5f);
                w = 2;
                h = 2f;
                break;
            case "cat":
                
                offset = new Vector3(5.5f, 1.5f);
                w = 2;
                h = 1f;
                break;
            case "dog":
                
                offset = new Vector3(-2, -4.5f);
                w = 4;
                h = 0f;
                break;
            default:
                offset = new Vector3(0, 0);
                w = 3;
                h = 1.5f;
                break;
        }
    }
    /// <summary>
    /// Score = (1 - timelvup) * (20 - distance to this animal), so animals hungry longer and
    /// standing closer win. For example, timelvup -9 at distance 5 gives 10 * 15 = 150. A tie
    /// returns false, so the caller keeps its earlier pick.
    /// </summary>
    bool CheckPriority(Animal animal1, Animal animal2)
    {
        float pri1 = (1f - animal1.timelvup) * (20f - Vector3.Distance(animal1.transform.position, this.transform.position));
        float pri2 = (1f - animal2.timelvup) * (20f - Vector3.Distance(animal2.transform.position, this.transform.position));
        if (pri1 > pri2)
            return true;
        return false;
    }
    public static int dem = 0;
    /// <summary>
    /// Order matters here: the cote and machine are needed by Reskin and GetNextPoint, and Reskin
    /// supplies offset before the placement below.
    /// </summary>
    void Start()
    {
        offsetcote = (lv-1) / 3;
        hybridmachine = Gamecontroller.cl.hybridmachine[offsetcote];
        
        Reskin();

        sprite.sprite = null;
        // An animal spawned exactly at its cote origin, such as the one created after fusion, is
        // scattered within ±2 units of its species offset.
        if (transform.position == Vector3.zero + offsetcote * Vector3.right*50)
        {
            transform.position =offset + new Vector3(Random.Range(-2f, 2f), Random.Range(-2f, 2f)) + offsetcote * Vector3.right * 50;

        }
        animation.AnimationName = (name == "lion" || name == "lion2") ? "Walk" : "Run";
        time = Random.Range(timeRunmin, timeRunmax);
        gps = Pet.GetGps(lv);
        // The first waypoint decides the initial facing: a negative x scale faces left.
        nextPosition = GetNextPoint();

        float scale;
        if ((lv - 1) % 3 == 0)
        {
            scale = 0.6f;
        }
        else
        {
            scale = 0.7f;
        }

        if (nextPosition.x < transform.position.x)
        {
            transform.localScale = new Vector3(-scale, scale);
        }
        else
        {
            transform.localScale = new Vector3(scale, scale);
        }

        point3 = GetPoint() + (lv - 1) / 3 * 50 * Vector3.right;
    }
    /// <summary>
    /// Random flee point with x in [0, 5] and y in [-2, 3], redrawn by recursion until x + y &gt;=
    /// 2. For example, (1, 0) is rejected and (3, -0.5) is kept. The result is local to the cote.
    /// </summary>
    Vector3 GetPoint()
    {
        Vector3 vector = new Vector3(Random.Range(0f, 5), Random.Range(-2f, 3f));
        if (vector.x + vector.y < 2)
        {
            vector = GetPoint();
        }

        return vector;
    }
    /// <summary>
    /// At zero or below, the animal plays its death effect, leaves Gamecontroller's list and is
    /// destroyed along with any health bar. Otherwise a bar is created on the canvas the first
    /// time, or refreshed. Each hit resets the bar's timeDestroy to 5.
    /// </summary>
    public void TakeDame(int dame)
    {
        health -= dame;
        if (health <= 0)
        {
            Instantiate(effdie, transform.position, Quaternion.identity);
            Gamecontroller.cl.listAnimal.Remove(this.gameObject);
            Destroy(this.gameObject);
            Destroy(healthbar);

        }
        else if (healthbar == null)
        {
            healthbar = Instantiate(objHealth) as GameObject;
            healthbar.transform.parent = Gamecontroller.cl.canvas.transform;
            healthbar.transform.localScale = new Vector3(1, 2, 1);
            healthbar.GetComponent<Health>().animal = transform;
            healthbar.GetComponent<Health>().timeDestroy = 5;
            healthbar.GetComponent<Health>().health = health;
            healthbar.GetComponent<Health>().fullHealth = fullhealth;
        }
        else
        {
            healthbar.GetComponent<Health>().timeDestroy = 5;
            healthbar.GetComponent<Health>().health = health;
            healthbar.GetComponent<Health>().fullHealth = fullhealth;
        }
    }
    public void ResetHealth()
    {
        health = fullhealth;
    }
    /// <summary>
    /// Elephant per-frame logic: the hunger countdown, then either chasing and attacking a wolf
    /// target or wandering around a rectangle.
    /// </summary>
    void UpdateElephant()
    {
        // The hunger clock stops while enemies are home and during the tutorial.
        if (!sparkscontroller.IsEnemyhome&&!Gamecontroller.cl.istutorial)
        {
            timelvup -= Time.deltaTime;
        }
        // The ishungry guard means each cycle costs one hungry point only once. Here growth
        // happens when hungry reaches 0, while UpdateAnimal waits until it drops below 0.
        if (timelvup < 0 && !ishungry)
        {

            ishungry = true;
            hungry--;
            if (hungry <= 0)
            {
                ishungry = false;
                Grow();
            }
            else
            {
                if(!sparkscontroller.IsEnemyhome)
                sprite.sprite = spriteHungry;
            }
        }
        if (isattack && target != null)
        {
            // While the Attack clip is current, a hit effect spawns every frame. Otherwise the
            // animation depends on distance: Idle within 3 units, Run within 10, and unchanged
            // beyond that.
            if (animation.AnimationName == "Attack")
            {
                Instantiate(effele, transform.position, Quaternion.identity);
                animation.timeScale = 1;
            }
            else
            if (Vector3.Distance(transform.position, target.position) < 3)
            {

                animation.AnimationName = "Idle";
                animation.timeScale = idle1Scale;
            }
            else
            if (Vector3.Distance(transform.position, target.position) < 10)
            {
                animation.AnimationName = "Run";
                animation.timeScale = runScale;
            }
            // Aims one unit beside the target on the elephant's own side, at 2 units per second,
            // so it stops next to the wolf instead of on it.
            transform.position = Vector3.MoveTowards(transform.position, target.position + ((transform.position.x > target.position.x) ? Vector3.right : Vector3.left), Time.deltaTime * 2);
            float scale;
            if ((lv - 1) % 3 == 0)
            {
                scale = 0.6f;
            }
            else
            {
                scale = 0.7f;
            }
            if (target.position.x < transform.position.x)
            {
                transform.localScale = new Vector3(-scale, scale);
            }
            else
            {
                transform.localScale = new Vector3(scale, scale);
            }
            time += Time.deltaTime;
            // Attacks at most once per second and only within 1.5 units. Attack plays once on
            // track 0, and damage comes from Pet.GetDame.
            if (time > 1 && Vector3.Distance(transform.position, target.position) < 1.5)
            {
                time = 0;
                animation.state.SetAnimation(0, "Attack", false);
                target.GetComponent<Wolf>().TakeDame(Pet.GetDame(lv, name));
            }
        }
        else
        {
            time -= Time.deltaTime;
            // A finished Run phase switches with even odds to Idle or Idle2, each with its own
            // duration range. A finished idle phase returns to Run.
            if (animation.AnimationName == "Run" && time < 0)
            {
                int rand = Random.Range(0, 2);
                if (rand == 0)
                {
                    animation.AnimationName = "Idle";
                    animation.timeScale = idle1Scale;
                    time = Random.Range(timeIdle1min, timeIdle1max);
                   
                }
                else
                {
                    animation.AnimationName = "Idle2";
                    animation.timeScale = idle2Scale;
                    time = Random.Range(timeIdle2min, timeIdle2max);
                  
                }
            }
            else
            if (time < 0)
            {
                animation.AnimationName = "Run";
                animation.timeScale =runScale;
                time = Random.Range(timeRunmin, timeRunmax);
                
            }
            if (animation.AnimationName == "Run")
            {
                animation.timeScale = runScale;
            } else
            if (animation.AnimationName == "Idle")
            {
                animation.timeScale = idle1Scale;
            }
            else
            if (animation.AnimationName == "Idle2")
            {
                animation.timeScale = idle2Scale;
            }
            else
            {
                // Any other clip name, such as a leftover Attack, is forced back to Run.
                animation.AnimationName = "Run";
            }
            if (Gamecontroller.cl.cote == (lv - 1) / 3)
            {
                transform.GetChild(0).gameObject.SetActive(true);

            }
            else
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
            // Idle phases skip all movement for this frame.
            if (animation.AnimationName == "Idle" || animation.AnimationName == "Idle2")
                return;
            float scale = 1;
            if ((lv - 1) % 3 == 0)
            {
                scale = 0.6f;
            }
            else
            {
                scale = 0.7f;
            }
            if (nextPosition.x < transform.position.x)
            {
                transform.localScale = new Vector3(-scale, scale);
            }
            else
            {
                transform.localScale = new Vector3(scale, scale);
            }
            transform.position = new Vector3(transform.position.x, transform.position.y, 0);
            // MoveTowards lands exactly on nextPosition once it is within one step, so the exact
            // equality checks below do trigger.
            transform.position = Vector3.MoveTowards(transform.position, nextPosition, Time.deltaTime * speed);
            if (transform.position.x == nextPosition.x)
            {
                if (transform.position.y == nextPosition.y)
                {
                    nextPosition = GetNextPoint();
                    scale = 1;
                    if ((lv - 1) % 3 == 0)
                    {
                        scale = 0.6f;
                    }
                    else
                    {
                        scale = 0.7f;
                    }
                    if (nextPosition.x < transform.position.x)
                    {
                        transform.localScale = new Vector3(-scale, scale);
                    }
                    else
                    {
                        transform.localScale = new Vector3(scale, scale);
                    }
                }
            }
            // z follows y / 10, so sprites sort by height on screen.
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y / 10);
            // speed goes back to 1 every frame, so a different value set from outside lasts only
            // one frame.
            speed = 1f;
        }
    }
    /// <summary>
    /// Giraffe logic: it never goes hungry itself. Instead it claims the most urgent hungry animal
    /// in its cote, walks up beside it and feeds it with AnimationEat.
    /// </summary>
    void UpdateGiraffe()
    {

        if (Gamecontroller.cl.cote == (lv - 1) / 3)
        {
            transform.GetChild(0).gameObject.SetActive(true);

        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        if (!isbusy)
        {
            Animal aims = null;
            foreach (GameObject objectAnimal in Gamecontroller.cl.listAnimal)
            {
                Animal animal = objectAnimal.GetComponent<Animal>();
                // Only hungry, unclaimed, non-giraffe animals in the same cote count;
                // CheckPriority chooses among them.
                if (animal.ishungry && (animal.lv - 1) / 3 == (lv - 1) / 3 && !animal.istarget && animal.name != "giraffe")
                {
                    if (aims == null)
                    {
                        aims = animal;
                    }
                    else
                    {
                        if (CheckPriority(animal, aims))
                        {
                            aims = animal;
                        }
                    }
                }
            }
            if (aims != null)
            {
                // Claiming the target keeps other giraffes from choosing the same animal.
                aims.istarget = true;
                target = aims.transform;
                isbusy = true;
            }

        }
        if (isbusy)
        {
            if (target == null)
            {
                isbusy = false;
                return;
            }
            // istarget cleared means the target was fed some other way, for example by a tap, so
            // the giraffe gives up.
            if (target.GetComponent<Animal>().istarget == false)
            {
                isbusy = false;
                return;
            }
            float scale;
            if ((lv - 1) % 3 == 0)
            {
                scale = 0.6f;
            }
            else
            {
                scale = 0.7f;
            }
            if (target.position.x < transform.position.x)
            {
                transform.localScale = new Vector3(-scale, scale);
            }
            else
            {
                transform.localScale = new Vector3(scale, scale);
            }
            // The feeding spot is one unit on the giraffe's side of the target, raised one unit
            // for levels above 3. Eating starts within 0.5 units, at 1.2 times speed.
            if (target.transform.position.x < transform.position.x)
            {
                transform.position = Vector3.MoveTowards(transform.position, target.position + Vector3.right + (lv > 3 ? Vector3.up : Vector3.zero), Time.deltaTime * speed * 1.2f);
                if (Vector3.Distance(transform.position, target.position + Vector3.right + (lv > 3 ? Vector3.up : Vector3.zero)) < 0.5 && !isanimation)
                {
                    StartCoroutine(AnimationEat());
                }
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, target.position + Vector3.left + (lv > 3 ? Vector3.up : Vector3.zero), Time.deltaTime * speed * 1.2f);
                if (Vector3.Distance(transform.position, target.position + Vector3.left + (lv > 3 ? Vector3.up : Vector3.zero)) < 0.5 && !isanimation)
                {
                    StartCoroutine(AnimationEat());
                }
            }
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y / 10);
            speed = 1f;
            animation.timeScale = runScale;
            animation.AnimationName = "Run";
        }
        else
        {
            animation.timeScale = idle1Scale;
            animation.AnimationName = "Idle";
        }
        if (!sparkscontroller.IsEnemyhome && !Gamecontroller.cl.istutorial)
        {
            timelvup -= Time.deltaTime;

        }
        // Each lapsed 30-second cycle takes one from hungry and restarts the timer without ever
        // setting ishungry. For example, with hungry 2, three cycles bring it to -1, and Grow
        // follows.
        if (timelvup < 0 && hungry >= 0)
        {
            hungry--;
            timelvup = 30;
        }
        if (hungry < 0)
        {
            Grow();
        }

    }
    /// <summary>
    /// Cat logic: the same hunger cycle as the elephant, random run and idle phases, and a gem
    /// dropped every 1 / gps seconds.
    /// </summary>
    void UpdateCat()
    {
        if (!sparkscontroller.IsEnemyhome && !Gamecontroller.cl.istutorial)
        {
            timelvup -= Time.deltaTime;

        }
        if (timelvup < 0 && !ishungry)
        {

            ishungry = true;
            hungry--;
            if (hungry <= 0)
            {
                ishungry = false;
                Grow();
            }
            else
            {
                if (!sparkscontroller.IsEnemyhome)
                    sprite.sprite = spriteHungry;
            }
        }
        if (Gamecontroller.cl.cote == (lv - 1) / 3)
        {
            transform.GetChild(0).gameObject.SetActive(true);

        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        timeInstantiate += Time.deltaTime;
        time -= Time.deltaTime;
        if (animation.AnimationName == "Run" && time < 0)
        {
            int rand = Random.Range(0, 2);
            if (rand == 0)
            {
                animation.AnimationName = "Idle";
                animation.timeScale = idle1Scale;
                time = Random.Range(timeIdle1min, timeIdle1max);

            }
            else
            {
                animation.AnimationName = "Idle2";
                animation.timeScale = idle2Scale;
                time = Random.Range(timeIdle2min, timeIdle2max);

            }
        }
        else
     if (animation.AnimationName.Contains("Idle") && time < 0)
        {
            animation.AnimationName = "Run";
            animation.timeScale = runScale;
            time = Random.Range(timeRunmin, timeRunmax);

        }
        // For gps 0.1, a gem drops every 10 seconds. While enemies are home the timer still
        // resets, but no gem spawns.
        if (timeInstantiate >= (1 / gps))
        {
            timeInstantiate = 0;
            if(!sparkscontroller.IsEnemyhome)
            Instantiate(gem, transform.position + Vector3.down / 2, Quaternion.identity);
        }
        if (animation.AnimationName == "Idle" || animation.AnimationName == "Idle2")
            return;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        transform.position = Vector3.MoveTowards(transform.position, nextPosition, Time.deltaTime * speed);
        if (transform.position.x == nextPosition.x)
        {
            if (transform.position.y == nextPosition.y)
            {
                nextPosition = GetNextPoint();
                float scale = 1;
                if ((lv - 1) % 3 == 0)
                {
                    scale = 0.6f;
                }
                else
                {
                    scale = 0.7f;
                }
                // Facing flips only when a new waypoint is picked.
                if (nextPosition.x < transform.position.x)
                {
                    transform.localScale = new Vector3(-scale, scale);
                }
                else
                {
                    transform.localScale = new Vector3(scale, scale);
                }
            }
        }
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y / 10);
        speed = 1f;
    }
    /// <summary>
    /// Logic for pig, cow, lion, lion2 and dog: the hunger cycle, run and idle phases, and a coin
    /// roughly every 20 seconds.
    /// </summary>
    void UpdateAnimal()
    {

        if (!sparkscontroller.IsEnemyhome && !Gamecontroller.cl.istutorial)
        {
            timelvup -= Time.deltaTime;

        }
        if (timelvup < 0 && !ishungry)
        {

            ishungry = true;
            hungry--;
            // Grows only once hungry falls below 0, one cycle later than the elephant and cat
            // checks.
            if (hungry < 0)
            {
                ishungry = false;
                Grow();
            }
            else
            {
                if (!sparkscontroller.IsEnemyhome)
                    sprite.sprite = spriteHungry;
            }
        }
        if (Gamecontroller.cl.cote == (lv - 1) / 3)
        {
            transform.GetChild(0).gameObject.SetActive(true);

        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        timeInstantiate += Time.deltaTime;
        time -= Time.deltaTime;
        if ((animation.AnimationName == "Run" || animation.AnimationName == "Walk") && time < 0)
        {
            int rand = Random.Range(0, 2);
            // Lions always rest in Idle and the others in Idle2; the random value does not choose
            // here.
            if ((name == "lion" || name == "lion2"))
            {
                animation.AnimationName = "Idle";
                animation.timeScale = idle1Scale;
                time = Random.Range(timeIdle1min, timeIdle1max);

            }
            else
            {
                animation.AnimationName = "Idle2";
                animation.timeScale = idle2Scale;
                time = Random.Range(timeIdle2min, timeIdle2max);

            }
        }
        else
     if (animation.AnimationName.Contains("Idle") && time < 0)
        {

            animation.AnimationName = (name == "lion" || name == "lion2") ? "Walk" : "Run";
            animation.timeScale = runScale;
            time = Random.Range(timeRunmin, timeRunmax);

        }
        // InstantiateCoin resets the timer to between -2 and 2, so drops come about every 18 to 22
        // seconds.
        if (timeInstantiate >= 20)
        {
            InstantiateCoin();
        }
        if (animation.AnimationName == "Idle" || animation.AnimationName == "Idle2")
            return;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        transform.position = Vector3.MoveTowards(transform.position, nextPosition, Time.deltaTime * speed);
        if (transform.position.x == nextPosition.x)
        {
            if (transform.position.y == nextPosition.y)
            {
                nextPosition = GetNextPoint();

            }
        }
        float scale = 1;
        if ((lv - 1) % 3 == 0)
        {
            scale = 0.6f;
        }
        else
        {
            scale = 0.7f;
        }
        // Unlike the cat and elephant, facing is recomputed every moving frame.
        if (nextPosition.x < transform.position.x)
        {
            transform.localScale = new Vector3(-scale, scale);
        }
        else
        {
            transform.localScale = new Vector3(scale, scale);
        }
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y / 10);
        speed = 1f;
    }
    /// <summary>
    /// Always restarts the drop timer, but lions, dogs and animals during an enemy visit produce no
    /// coin. For cps 90, the value is (int)(90 * 20 / 60) = 30.
    /// </summary>
    public void InstantiateCoin()
    {
        timeInstantiate = Random.Range(-2f, 2f);
        if (!sparkscontroller.IsEnemyhome &&name!="lion"&&name!="lion2"&&name!="dog")
        {
            GameObject coingo = Instantiate(coin, transform.position + Vector3.up, Quaternion.identity) as GameObject;
            Coin coinget = coingo.GetComponent<Coin>();
           
            coinget.coin =(int) (cps * 20f / 60f);
            
            
        }

    }
    // Update is called once per frame
    void Update()
    {
        // Fusing or destroyed animals, aliases and a paused game do nothing per frame.
        if(isdestroy)
        {
            return;
        }
        if(isaliases)
        {
            return;
        }
        if (Gamecontroller.cl.ispause)
        {
            return;
        }
        if (Gamecontroller.cl.cote == (lv - 1) / 3)
        {
            transform.GetChild(0).gameObject.SetActive(true);

        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        // Starvation runs on timelvup, which counts down only outside enemy visits and the
        // tutorial. From -20 the animal is tinted green, from -39 it fades by one alpha unit per
        // second, and at -40 it dies.
        if (ishungry&& !sparkscontroller.IsEnemyhome)
        {
            if (timelvup < -40)
            {
               GameObject obj = Instantiate(effdie2, transform.position + Vector3.up, Quaternion.identity) as GameObject;
                string str = string.Empty;
                // Picks the death message by cote index 0 to 6; any other cote gets an empty
                // string.
                if((lv-1)/3==0)
                {
                    str = LanguageSetting.petLandDie2;
                }else
                if ((lv-1) / 3 == 1)
                {
                    str = LanguageSetting.petSeaDie2;
                } else
                if ((lv-1) / 3 == 2)
                {
                    str = LanguageSetting.petSkyDie2;
                }
                else
                if ((lv-1) / 3 == 3)
                {
                    str = LanguageSetting.petMarsDie2;
                }
                else
                if ((lv-1) / 3 == 4)
                {
                    str = LanguageSetting.petGalaxyDie2;
                }
                else
                if ((lv - 1) / 3 == 5)
                {
                    str = LanguageSetting.petFireDie2;
                }
                else
                if ((lv - 1) / 3 == 6)
                {
                    str = LanguageSetting.petIceDie2;
                }
                // Starvation costs 2 ^ cote experience. For cote 2 that is -4, shown at the
                // experience position shifted to the cote on screen.
                Gamecontroller.cl.CreateEffect("exp",-(int)Mathf.Pow(2,(lv-1)/3), UIControl.expPos+Vector3.right* Gamecontroller.cl.cote * Pet.rangeCote);
                Gamecontroller.cl.CreateEffect("eff",str, new Vector3(-3, -5) + Gamecontroller.cl.cote * Vector3.right * 50);
                Gamecontroller.cl.listAnimal.Remove(this.gameObject);
                Destroy(this.gameObject);
                SoundManager.sm.Play(SoundManager.sm.animalDie);
                return;

            } else
            if (timelvup < -39)
            {
                animation.skeleton.SetColor(new Color(142f / 255f, 245f / 255f, 158f / 255f, animation.skeleton.a - Time.deltaTime));

            }
            else
            if (timelvup < -20)
            {
                animation.skeleton.SetColor(new Color(142f / 255f, 245f / 255f, 158f / 255f, 1));
            }
        }
        // If a monster stands in this animal's cote, every species except elephants flees, and
        // lions only flee when no enemy is home. The return skips the per-species update, so
        // hunger timers and drops pause meanwhile.
        if (Gamecontroller.cl.listMonsterHome.Count > 0 || Gamecontroller.cl.listMonster2.Count > 0)
        {
            if (name != "elephant" && name != "elephant2" && name != "elephant3")
            {
                if (name != "lion" || !sparkscontroller.IsEnemyhome)
                {
                    if (name != "lion2" || !sparkscontroller.IsEnemyhome)
                    {
                        // A monster's cote is (int)(x + 25) / 50, centring each 50-unit strip on
                        // its origin. For x = 60: 85 / 50 = 1.
                        if ((Gamecontroller.cl.listMonsterHome.Count > 0 && ((int)Gamecontroller.cl.listMonsterHome[0].transform.position.x + 25) / 50 == (lv - 1) / 3) || (Gamecontroller.cl.listMonster2.Count > 0 && ((int)Gamecontroller.cl.listMonster2[0].transform.position.x + 25) / 50 == (lv - 1) / 3))
                        {
                            animation.AnimationName = (name == "lion" || name == "lion2") ? "Walk" : "Run";
                            animation.timeScale = 1f;
                            if (name == "pig")
                            {
                                animation.timeScale = 0.7f;
                            }
                            int cotemonster = 0;
                            if (Gamecontroller.cl.listMonsterHome.Count > 0)
                            {
                                cotemonster =(int)( Gamecontroller.cl.listMonsterHome[0].transform.position.x + 25f) / 50;
                            }
                            // When both lists have monsters, listMonster2's first entry decides
                            // the cote.
                            if (Gamecontroller.cl.listMonster2.Count > 0 && Gamecontroller.cl.listMonster2[0] != null)
                            {
                                cotemonster = (int)(Gamecontroller.cl.listMonster2[0].transform.position.x + 25f) / 50;
                            }
                            if ((lv - 1) / 3 == cotemonster)
                            {
                                transform.position = Vector3.MoveTowards(transform.position, point3, Time.deltaTime * 1.5f);
                                float scale;
                                if ((lv - 1) % 3 == 0)
                                {
                                    scale = 0.6f;
                                }
                                else
                                {
                                    scale = 0.7f;
                                }
                                if (point3.x < transform.position.x)
                                {
                                    transform.localScale = new Vector3(-scale, scale);
                                }
                                else
                                {
                                    transform.localScale = new Vector3(scale, scale);
                                }
                            }
                            if (transform.position == point3)
                            {
                                // Once the flee point is reached, a new one is drawn in the same
                                // cote.
                                point3 = GetPoint()+Vector3.right* ((lv - 1) / 3) * 50;
                            }
                            return;

                        }
                    }
                }
            }
        }
        // Exactly one routine runs per frame, chosen by name; any other name gets no per-frame
        // behaviour here.
        if (name == "elephant"||name=="elephant2" || name == "elephant3")
        {

            UpdateElephant();
        } else
        if (name == "giraffe")
        {
            UpdateGiraffe();
        } else
        if (name == "cat")
        {
            UpdateCat();
        } else
        if (name == "pig" || name == "cow"||name== "lion" || name == "lion2"|| name == "dog")
        {
            UpdateAnimal();
        }
    }
    /// <summary>
    /// Ends the current hunger cycle: it restores full colour, clears the icon and flag, restarts
    /// the 30-second timer and releases any giraffe claim. It does nothing while enemies are home.
    /// The sound plays only if this cote is on screen.
    /// </summary>
    public void Feeding()
    {
        if (sparkscontroller.IsEnemyhome)
            return;
        animation.skeleton.SetColor(new Color(1f, 1f, 1f, 1f));
        if ((lv - 1) / 3 == Gamecontroller.cl.cote)
        {
            SoundManager.sm.Play(SoundManager.sm.feeding);
        }
        sprite.sprite = null;
        ishungry = false;
        timelvup = 30;
        istarget = false;
        GameObject obj = Instantiate(Gamecontroller.cl.effeat, transform.GetChild(1).transform.position, Quaternion.identity) as GameObject;
        obj.transform.parent = transform;
    }
    /// <summary>
    /// Plays Eat once on track 1 at half speed. After 0.5 seconds it feeds the target and frees the
    /// giraffe to pick another.
    /// </summary>
    IEnumerator AnimationEat()
    {
        Debug.Log("ANIMATION EAT");
        animation.state.SetAnimation(1, "Eat", false);
        animation.state.TimeScale = 0.5f;
        isanimation = true;
        yield return new WaitForSeconds(( 0.5f));
        target.GetComponent<Animal>().Feeding();
        isbusy = false;
        isanimation = false;
    }
    /// <summary>
    /// Ready for fusion once hunger is used up: hungry below 0, or hungry at 0 with the cycle
    /// lapsed. CallSpaceship repeats the same test inline.
    /// </summary>
    bool CheckAnimalMature(Animal animal)
    {
        if (animal.hungry < 0 || (animal.hungry == 0 && animal.timelvup <= 0))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Starts fusion if the next cote (relative to the one on screen) has room and this cote is not
    /// the last unlocked one. This animal must be a mature third-level animal below 21, and the
    /// machine must be free. It pairs with the first other mature animal of the same name and
    /// level.
    /// </summary>
    public void CallSpaceship()
    {
        int cout = 0;
        foreach (GameObject animal in Gamecontroller.cl.listAnimal)
        {
            if ((animal.GetComponent<Animal>().lv - 1) / 3 == Gamecontroller.cl.cote + 1)
            {
                cout++;
            }
        }
        // 30 animals is the cap for the next cote.
        if (cout >=30)
        {
            Gamecontroller.cl.ui.Fullpet(LanguageSetting.fullpet);
            return;
        }
        if ((lv - 1) / 3 == Gamecontroller.cl.maxCote)
        {
            int cout1 = 0;
            foreach (GameObject animalObj in Gamecontroller.cl.listAnimal)
            {

                if ((animalObj.GetComponent<Animal>().lv - 1) / 3 ==  Gamecontroller.cl.maxCote)
                {
                    cout1++;
                }
            }
            string str = LanguageSetting.notUnlock;
            Gamecontroller.cl.ui.NotUnlock(str);
            return;
        }
        // If the machine is busy or the animal is unready, a sound plays. If it is ready but no
        // partner exists, nothing happens.
        if (!hybridmachine.isbusy && (hungry < 0 || (hungry == 0 && timelvup <= 0)) && (lv % 3 == 0) && lv != 21)
        {
            foreach (GameObject animalObj in Gamecontroller.cl.listAnimal)
            {
                Animal animal = animalObj.GetComponent<Animal>();
                if (animal.name == name && animal.lv == lv)
                {
                    if (animal.hungry < 0 || (animal.hungry == 0 && animal.timelvup <= 0))
                    {
                        if (animal != this)
                        {
                       
                            StartCoroutine(MoveNextPoint(animal));
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            SoundManager.sm.Play(SoundManager.sm.soundAllAnimal);
        }
    }

    /// <summary>
    /// A destroyed giraffe releases its claim so the hungry animal can be chosen again.
    /// </summary>
    void OnDestroy()
    {
        if (name == "giraffe" && target != null)
        {
            target.GetComponent<Animal>().istarget = false;
        }
    }
    /// <summary>
    /// A tap feeds a hungry animal. Otherwise it opens the 3-second timer for this animal, unless a
    /// monster is in its cote. The grab offset is stored so OnMouseDrag keeps the animal under the
    /// same spot of the cursor.
    /// </summary>
    void OnMouseDown()
    {
        if (sparkscontroller.IsEnemyhome)
            return;
        if (!Gamecontroller.cl.hideUI)
            return;
        if (isdestroy)
            return;
        if (ishungry)
        {
            Feeding();
        }
        else
        {
            if (Gamecontroller.cl.listMonsterHome.Count > 0)
            {
                if (Pet.GetCote(Gamecontroller.cl.listMonsterHome[0].transform.position.x) == (lv - 1) / 3)
                {
                    return;
                }
            }
            hybridmachine = Gamecontroller.cl.hybridmachine[offsetcote];
            Gamecontroller.cl.timer.SetActive(true);
            SoundManager.sm.PlayClickAnimal(this);
            Gamecontroller.cl.timer.GetComponent<Timer>().SetTime(3);
            Gamecontroller.cl.timer.GetComponent<Timer>().animal = this;
        }
        offsetMouse = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y));
    }
    /// <summary>
    /// Dogs collect any coin whose collider name contains "Coin" by walking over it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (name == "dog")
        {
            if (coll.name.Contains("Coin"))
            {
                coll.GetComponent<Coin>().Collectcoin();
            }
        }
    }
    /// <summary>
    /// Sets animal1 facing left and animal2 facing right, keeping each size. It is reapplied every
    /// frame of the fusion, because the per-frame code would otherwise reset facing.
    /// </summary>
    void ScaleAnimal(Transform animal1, Transform animal2, Vector3 target)
    {
        animal1.localScale = new Vector3(-Mathf.Abs(animal1.localScale.x), animal1.localScale.y);
        animal2.localScale = new Vector3(Mathf.Abs(animal2.localScale.x), animal2.localScale.y);
    }
    /// <summary>
    /// Fusion sequence: both animals are locked with isdestroy and placed 0.6 units either side of
    /// (0, -1) in this cote. The overlay fades in and the game is paused. The machine flies to (0,
    /// 3), opens, and absorbs both animals while they shrink. Then one animal a level up is
    /// created, and both originals are removed.
    /// </summary>
    IEnumerator MoveNextPoint(Animal animal)
    {
        startAppInit.isCallBanner = true;
        float deltaTime = 0.02f;
        isdestroy = true;
        animal.isdestroy = true;
        Vector3 target = (new Vector3(0f, -1f) + Vector3.right*(float)offsetcote*50);
        Vector3 localScale = new Vector3(0f, 0f);
        transform.position = target + Vector3.right * 0.6f;
        animal.transform.position = target + Vector3.left * 0.6f;
        ScaleAnimal(this.transform, animal.transform, target);
        animation.GetComponent<MeshRenderer>().sortingLayerName = "Lai";
        animal.animation.GetComponent<MeshRenderer>().sortingLayerName = "Lai";
        hybridmachine.img.gameObject.SetActive(true);

        while (true)
        {
            // The alpha rises 4 per second and stops at 0.9, so from clear this takes about 0.23
            // seconds.
            hybridmachine.img.color = new Color(0f, 0f, 0f, hybridmachine.img.color.a + Time.deltaTime * 4);
            if(hybridmachine.img.color.a >= 0.9f)
            {
                break;
            }
            yield return null;
            ScaleAnimal(this.transform,animal.transform,target);
        }
        // Pausing stops every animal's Update, but this coroutine keeps running.
        Gamecontroller.cl.ispause = true;
        target = new Vector3(0f, 3f) + Vector3.right * (float)offsetcote * 50;
        hybridmachine.animation.timeScale = hybridmachine.timeScaleRun;
        SoundManager.sm.Play(SoundManager.sm.spacesheep);
        while (true)
        {
            animation.AnimationName = "Idle";
            animation.timeScale = idle1Scale;
            hybridmachine.transform.position = Vector3.MoveTowards(hybridmachine.transform.position, target, Time.deltaTime * 15);
            if (hybridmachine.transform.position == target)
            {
                break;
            }
            if (this.transform == null)
            {
                hybridmachine.Fusion(this.name, lv);
            }
            yield return null;
            ScaleAnimal(this.transform, animal.transform, target);
        }
        yield return new WaitForSeconds(0.5f);
        ScaleAnimal(this.transform, animal.transform, target);
        hybridmachine.animation.AnimationName = "Open";
        hybridmachine.animation.timeScale = hybridmachine.timeScaleOpen;
        SoundManager.sm.Play(SoundManager.sm.machineopen);
        yield return new WaitForSeconds(1);
        ScaleAnimal(this.transform, animal.transform, target);
        hybridmachine.animation.AnimationName = "Ab";
        hybridmachine.animation.timeScale = hybridmachine.timeScaleAb;
        target = new Vector3(0f, 3f) + Vector3.right * (float)offsetcote * 50;
        while (true)
        {
            // Both animals slide to the machine at 3 units per second and shrink toward zero scale
            // at 0.6 per second. The machine closes only when both reach it.
            transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 3);
            transform.localScale = Vector3.MoveTowards(transform.localScale, localScale, Time.deltaTime * 0.6f);
            animal.transform.position = Vector3.MoveTowards(animal.transform.position, target, Time.deltaTime * 3);
            animal.transform.localScale = Vector3.MoveTowards(animal.transform.localScale, localScale, Time.deltaTime * 0.6f);
            if (transform.position == target && animal.transform.position == target)
            {
                hybridmachine.animation.AnimationName = "Close";
                hybridmachine.animation.timeScale = hybridmachine.timeScaleClose;
                SoundManager.sm.Play(SoundManager.sm.machineclose);
                hybridmachine.Fusion(this.name,lv);
                break;
            }
            if (this.transform == null)
            {
                hybridmachine.Fusion(this.name, lv);
            }
            yield return null;
            ScaleAnimal(this.transform, animal.transform, target);
        }
        // The new level's cote origin: for lv 3, (3 + 1) / 3 * 50 = 50, which is cote 1. Spawning
        // at the origin lets Start scatter it.
        Vector3 cotePosition = ((lv + 1) / 3 * 50) * Vector3.right;
        Gamecontroller.cl.CreateAnimal(name, lv + 1, cotePosition,1);

       
        Gamecontroller.cl.listAnimal.Remove(this.gameObject);
        Gamecontroller.cl.listAnimal.Remove(animal.gameObject);
        Destroy(this.gameObject);
        Destroy(animal.gameObject);
    }
    /// <summary>
    /// Drags the animal with the cursor, keeping the grab offset from OnMouseDown and flattening z
    /// to 0. The same guards as tapping apply.
    /// </summary>
    void OnMouseDrag()
    {
        if (sparkscontroller.IsEnemyhome)
            return;
        if (!Gamecontroller.cl.hideUI)
            return;
        if (isdestroy)
            return;
        Vector3 mousevector = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 objpos = Camera.main.ScreenToWorldPoint(mousevector) + offsetMouse;
        transform.position = new Vector3(objpos.x, objpos.y, 0);
    }
    /// <summary>
    /// Picks the next waypoint, shifted into this animal's cote.
    /// </summary>
    Vector3 GetNextPoint()
    {
        Vector3 target;
        // Elephants walk the rectangle with corners (-6, -4), (-6, 3), (4, 3) and (4, -4). The
        // next corner depends on which edge the current waypoint lies on: left edge to top-left,
        // top to top-right, right to bottom-right, bottom to bottom-left. A point off the
        // rectangle gets a random corner.
        if (name == "elephant" || name == "elephant2" || name == "elephant3")
        {
            target = nextPosition;
            if (target.x == -6 + (offsetcote * 50) && target.y != 3)
            {
                target = new Vector3(-6, 3, 0);
            }
            else if (target.x != 4 + (offsetcote * 50) && target.y == 3)
            {
                target = new Vector3(4, 3, 0);
            }
            else if (target.x == 4 + (offsetcote * 50) && target.y != -4)
            {
                target = new Vector3(4, -4, 0);
            }
            else if (target.x != -6 + (offsetcote * 50) && target.y == -4)
            {
                target = new Vector3(-6, -4, 0);
            }
            else
            {
                int rand = Random.Range(0, 4);
                if (rand == 0)
                {
                    target = new Vector3(-6, -4, 0);
                }
                else if (rand == 1)
                {
                    target = new Vector3(-6, 3, 0);
                }
                else if (rand == 2)
                {
                    target = new Vector3(4, 3, 0);
                }
                else
                {
                    target = new Vector3(4, -4);
                }
            }
            return target + (offsetcote * 50) * Vector3.right;

        }
        // Dogs pace between two points at offset ± w on one horizontal line, chosen at random each
        // time.
        if (name == "dog")
        {
            if (Random.Range(0, 2) == 0)
            {
                return new Vector3(-w, 0, 0) + offset + (offsetcote * 50) * Vector3.right;
            }
            return new Vector3(w, 0, 0) + offset + (offsetcote * 50) * Vector3.right;
       }

        // Other species pick a uniform point in the box offset ± (w, h).
        target = new Vector3(Random.Range(-w, w), Random.Range(-h, h))+offset;
        target = target + (offsetcote * 50) * Vector3.right;
        return target;
    }
    /// <summary>
    /// Marks the animal as done growing with hungry = -1. Levels not divisible by 3 spawn lv + 1 in
    /// place, award 2 ^ cote experience (for lv 5, cote 1 gives 2) and are destroyed after 1
    /// second. Multiples of 3 stay, show the heart and wait for fusion through CallSpaceship.
    /// </summary>
    public void Grow()
    {
        if (isdestroy)
            return;

        hungry = -1;
        if (lv % 3 != 0)
        {
            Gamecontroller.cl.CreateAnimal(name, lv + 1, transform.position,1);
            SoundManager.sm.Play(SoundManager.sm.growup);
            Gamecontroller.cl.listAnimal.Remove(this.gameObject);

            Destroy(this.gameObject, 1f);
            // Setting isdestroy right away stops Update, input and repeated Grow calls during the
            // one-second delay.
            isdestroy = true;
            GameObject go = Instantiate(exp, transform.position, Quaternion.identity) as GameObject;
            go.GetComponent<exp>().SetValue(((int)Mathf.Pow(2, (lv - 1) / 3)));
        }
        else
        if (lv % 3 == 0)
        {

            islvup = true;
            if (!sparkscontroller.IsEnemyhome)
            {
                sprite.sprite = spriteHeart;
            }
            // With timelvup 0 and hungry -1, the animal passes the maturity test used by
            // CallSpaceship.
            timelvup = 0;

        }


    }

}
