/*
 * Plays a fusion machine's skeleton animation and moves the machine and its egg. Fusion(name, lv)
 * runs a coroutine: it closes, plays Evo with an effect and sound, and opens. It then spawns an
 * egg through Gamecontroller, grows the egg while sliding it to a level-based point, and closes
 * again. Last it runs the machine up to y 7. isbusy is only ever cleared here, by that sequence or
 * by the Busy delay, so callers must set it true themselves.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;	
public class Hybridmachine : MonoBehaviour {
    public SkeletonAnimation animation;
    public GameObject eff;
    public Image img;
    bool activeEff;
    public float timeScaleRun = 1f;
    public float timeScaleOpen = 1f;
    public float timeScaleClose = 1f;
    public float timeScaleEvo = 5f;
    public float timeScaleAb = 1f;
	// Use this for initialization
	void Start () {
	    animation = GetComponent<SkeletonAnimation>();
	}
	
	// Update is called once per frame
	void Update () {
	}
    public void Fusion(string animationName)
    {
        // Track 1, not looping, so this one-shot plays on a separate track.
        animation.state.SetAnimation(1, animationName, false);
    }
    public bool isbusy;
    public void Busy(float time)
    {
        StartCoroutine(Busy2(time));
    }
    /// <summary>
    /// The log prints isbusy before it is cleared.
    /// </summary>
    IEnumerator Busy2(float time)
    {
        yield return new WaitForSeconds(time);
        Debug.Log("isbusy" + isbusy);
        isbusy = false;
    }
    public void Fusion(string name,int lv)
    {
        StartCoroutine(FusionAnimation(name,lv));
    }
    IEnumerator FusionAnimation(string name, int lv)
    {
        Vector3 target = Vector3.zero;
        animation.timeScale = timeScaleClose;
        yield return new WaitForSeconds(0.1f);
        Instantiate(eff, transform.position +Vector3.up,Quaternion.identity);
        SoundManager.sm.Play(SoundManager.sm.machine);
        animation.AnimationName = "Evo";
        animation.timeScale = timeScaleEvo;
        yield return new WaitForSeconds(2);
        animation.AnimationName = "Open";
        animation.timeScale = timeScaleOpen;
        yield return new WaitForSeconds(0.12f);
        // The egg starts at a tenth of its size and grows toward 1 at 1.5 units of scale per
        // second while it moves.
        GameObject egg= Gamecontroller.cl.CreateEgg(name, lv, transform.position,false);
        egg.transform.localScale = new Vector3(0.1f, 0.1f);
        // X shifts 50 units per block of three levels through integer division: lv 1 to 3 give x
        // 0, and lv 4 to 6 give x 50.
        target = new Vector3(0, 0.2f,-1f )+((lv -1)/3)*Vector3.right*50;                   
        // This exits only once MoveTowards lands exactly on the target, which it does without
        // overshoot. Scale may still be below 1 at that moment.
        while (true)
        {
            egg.transform.localScale = Vector3.MoveTowards(egg.transform.localScale, new Vector3(1f, 1f),Time.deltaTime*1.5f);
            egg.transform.position = Vector3.MoveTowards(egg.transform.position,target , Time.deltaTime *3.5f);
            if (target == egg.transform.position)
            {
                break;
            }
            yield return null;
        }
        animation.AnimationName = "Close";
        animation.timeScale = timeScaleClose;
        yield return new WaitForSeconds(0.2f);
        // Same level-based x offset as the egg, with y raised to 7.
        target = new Vector3(0,7)+((lv-1) / 3) * Vector3.right * 50;
        animation.AnimationName = "Run";
        animation.timeScale = timeScaleRun;
        while (true)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 5f);
            if (transform.position == target)
            {
                break;
            }
            yield return null;
        }
        isbusy=false;
    }

}
