/*
 * Reacts to poop hitting a person. A solid collision with "poop" plays the sound, counts the hit
 * and retextures the body child. Once HitCount exceeds HitKill, the hit also scores: the heading
 * is straightened, streak counters rise, a ScoreCard spawns, the person speeds up, and score and
 * timer time are added. Trigger contact with "poop" or "PoopStreak" scores at once for 25 points.
 * Both handlers end by choosing the walk or run animation from anim, which is only ever set to 1.
 */
using UnityEngine;

public class Person_Hit : MonoBehaviour 
{
    public Transform ScoreCard;
    public Transform poop;
    public int anim;
    public person_Move script;
    public int score = 10;
    public string BodyName = "";
    public string RunName = "";
    public string WalkName = "";
    public Texture PoopedTexture;
    public Transform BodyChild;
    public GameObject Timer;
    public Timer3d TimerScript;
    public GameObject TimerBack;
    public float POM_Points;
    
    public int StartRotation;
    
    public int HitCount;
    public int HitKill;
    
    public Transform Streak1Orb;
    public string Streak1OrbName = "";
    
    public Person_Avoid AvoidScript;
    public Transform AvoidBox;
    public string AvoidBoxName = "";
    
    public virtual void  Start ()
    {
        Timer = GameObject.Find("Timer_time");
        TimerBack = GameObject.Find("TimerBack");
        TimerScript = (Timer3d) Timer.GetComponent("Timer3d");
        // The starting yaw is truncated to whole degrees, so 179.6 becomes 179. Every later
        // heading reset uses this value.
        StartRotation = (int)transform.eulerAngles.y;
        
        HitCount = 0;
        
        // The avoid child is looked up by name so that a hit can turn off its steering while the
        // heading is reset.
        AvoidBox = transform.Find(AvoidBoxName);
        AvoidScript = (Person_Avoid) AvoidBox.GetComponent("Person_Avoid");
    }
	
    public virtual void OnCollisionEnter ( Collision collision   ) 
    {
        script = (person_Move) GetComponent("person_Move");
        if(collision.gameObject.tag == "poop")
        {
            audio.Play();
            HitCount ++;
            
            BodyChild = transform.Find(BodyName);
            BodyChild.renderer.material.mainTexture = PoopedTexture;
            
            // The comparison is strict, so with HitKill 2 the third poop collision is the first to
            // score. Every collision after that scores again, because HitCount keeps rising.
            if(HitCount > HitKill)
            {
                AvoidScript.Avoid_On = 0;
                Vector3 angles = transform.eulerAngles;
                angles.y = StartRotation;
                transform.eulerAngles = angles;
                AvoidScript.Avoid_On = 1;
                
                PoopStreakCount.bd ++;
                RapidPoop.RapidPoopCount ++;
                // The collision path spawns the card at the poop's position, while the trigger
                // paths spawn it at the person.
                Instantiate (ScoreCard, collision.transform.position, transform.rotation);
                script.speed = 1.5f;
                anim = 1;
                Score.score += score;
                // The sum is truncated. If TimerTime is 12 and POM_Points is 2.7, 14.7 is stored
                // as 14.
                TimerScript.TimerTime = (int)(TimerScript.TimerTime+POM_Points);
                TimerBack.transform.animation.Play("TimerPlus");
            }
        }
        // This runs for any collision, not only poop, so the run animation keeps crossfading once
        // anim is 1.
        if(anim==0)
            animation.Play (WalkName);
        if(anim==1)
            animation.CrossFade (RunName);
    }
    
    public virtual void OnTriggerEnter ( Collider other   ) 
    {
        script = (person_Move) GetComponent("person_Move");
        if(other.gameObject.tag == "poop")
        {
            audio.Play();
            
            AvoidScript.Avoid_On = 0;
            Vector3 angles = transform.eulerAngles;
            angles.y = StartRotation;
            transform.eulerAngles = angles;
            AvoidScript.Avoid_On = 1;
            
            Instantiate (ScoreCard, transform.position, transform.rotation);
            script.speed = 1.1f;
            anim = 1;
            Score.score += 25;
            TimerScript.TimerTime = (int)(TimerScript.TimerTime+POM_Points);
            TimerBack.transform.animation.Play("TimerPlus");
            
            BodyChild = transform.Find(BodyName);
            BodyChild.renderer.material.mainTexture = PoopedTexture;
        }
        
        // Unlike the poop trigger, this path plays no sound and leaves Avoid_On untouched.
        if(other.gameObject.tag == "PoopStreak")
        {
            Vector3 angles = transform.eulerAngles;
            angles.y = StartRotation;
            transform.eulerAngles = angles;
            Instantiate (ScoreCard, transform.position, transform.rotation);
            script.speed = 1.1f;
            anim = 1;
            Score.score += 25;
            TimerScript.TimerTime = (int)(TimerScript.TimerTime+POM_Points);
            TimerBack.transform.animation.Play("TimerPlus");
            
            BodyChild = transform.Find(BodyName);
            BodyChild.renderer.material.mainTexture = PoopedTexture;
        }
        if(anim==0)
            animation.Play (WalkName);
        if(anim==1)
            animation.CrossFade (RunName);
    }
}
