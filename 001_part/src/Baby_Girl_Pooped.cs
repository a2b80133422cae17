/*
 * Reacts when an object tagged "poop" strikes the character, either by collision or by trigger.
 * Both paths play the sound, spawn a score card and set the person_Move speed to 1. They also add
 * 25 to the shared score, lengthen the Timer3d time by POM_Points and swap the Box001 texture.
 * Only the collision path also raises PoopStreakCount.bd. Once anim is 1 it stays 1, so every
 * later contact of any tag blends the poop clip again instead of playing the walk.
 */
using System;
using UnityEngine;

public class Baby_Girl_Pooped : MonoBehaviour
{
    public Transform ScoreCard;
    public Transform poop;
    public int anim;
    public person_Move script;
    public int score = 10;
    public Texture PoopedTexture;
    public Transform BodyChild;
    public GameObject Timer;
    public Timer3d TimerScript;
    public float POM_Points;

    public void Start()
    {
        this.Timer = GameObject.Find("Timer_time");
        this.TimerScript = (Timer3d)this.Timer.GetComponent("Timer3d");
    }

    public void OnCollisionEnter(Collision collision)
    {
        this.script = (person_Move)this.GetComponent("person_Move");
        if (collision.gameObject.tag == "poop")
        {
            this.audio.Play();
            PoopStreakCount.bd++;
            UnityEngine.Object.Instantiate(this.ScoreCard, collision.transform.position, this.transform.rotation);
            this.script.speed = 1f;
            this.anim = 1;
            Score.score += 25;
            // The float sum is cut toward zero by the cast, so a time of 30 plus 2.7 points gives
            // 32.
            this.TimerScript.TimerTime = (int)(this.TimerScript.TimerTime + this.POM_Points);
            this.Timer.transform.parent.animation.Play("TimerPlus");
            this.BodyChild = this.transform.Find("Box001");
            this.BodyChild.renderer.material.mainTexture = this.PoopedTexture;
        }
        // This runs for contacts of any tag, so while anim is still 0 each contact restarts the
        // walk clip.
        if (this.anim == 0)
            this.animation.Play("BabyGirlWalk");
        if (this.anim == 1)
            this.animation.Blend("BabyGirlPoop", 100f, 0.01f);
    }

    public void OnTriggerEnter(Collider other)
    {
        this.script = (person_Move)this.GetComponent("person_Move");
        if (other.gameObject.tag == "poop")
        {
            this.audio.Play();
            UnityEngine.Object.Instantiate(this.ScoreCard, this.transform.position, this.transform.rotation);
            this.script.speed = 1f;
            this.anim = 1;
            Score.score += 25;
            this.TimerScript.TimerTime = (int)(this.TimerScript.TimerTime + this.POM_Points);
            this.Timer.transform.parent.animation.Play("TimerPlus");
            this.BodyChild = this.transform.Find("Box001");
            this.BodyChild.renderer.material.mainTexture = this.PoopedTexture;
        }
        if (this.anim == 0)
            this.animation.Play("BabyGirlWalk");
        if (this.anim == 1)
            this.animation.Blend("BabyGirlPoop", 100f, 0.01f);
    }
}
