/*
 * Drains the Timer3d time while the object named ShockGuide overlaps this trigger. The enter and
 * exit callbacks only set HitBird. Update then fires a zap at most once every fireRate seconds. A
 * zap plays the sound, sets the static ShockAni flag, subtracts Zap, plays TimerSub and starts the
 * fog flicker and the bird's shocked animation.
 */
using System.Collections;
using UnityEngine;

public class ShockTrigger : MonoBehaviour
{
    public AudioSource ShockAudio;
    public float Zap;
    /// <summary>
    /// This is the earliest time the next zap may fire. Because it starts at 0, the first frame
    /// with HitBird set fires at once. With fireRate 1, a zap at 5.2 s blocks the next one until
    /// after 6.2 s.
    /// </summary>
    private float nextFire;
    public float fireRate = 1f;
    public Transform Bird;
    public Transform BirdZap;
    public int HitBird;
    public static int ShockAni;
    public GameObject Timer;
    public Timer3d TimerScript;

    public void Start()
    {
        this.Timer = GameObject.Find("Timer_time");
        this.TimerScript = (Timer3d)this.Timer.GetComponent("Timer3d");
        // A static field keeps its value between scenes, so it is cleared here.
        ShockTrigger.ShockAni = 0;
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name != "ShockGuide")
            return;
        this.HitBird = 1;
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name != "ShockGuide")
            return;
        this.HitBird = 0;
    }

    public void Update()
    {
        if (this.HitBird == 1)
        {
            if (Time.time > this.nextFire)
            {
                this.ShockAudio.Play();
                this.nextFire = Time.time + this.fireRate;
                ShockTrigger.ShockAni = 1;
                this.TimerScript.TimerTime = (int)(this.TimerScript.TimerTime - this.Zap);
                this.Timer.transform.parent.animation.Play("TimerSub");
                // Both coroutines start once a zap, with the drain.
                this.StartCoroutine_Auto(this.FogFlicker());
                this.StartCoroutine_Auto(this.BirdShocked());
            }
        }
    }

    public IEnumerator BirdShocked()
    {
        this.BirdZap.gameObject.active = true;
        this.Bird.animation.Play("Shocked");
        yield return new WaitForSeconds(this.Bird.animation["Shocked"].length);
        ShockTrigger.ShockAni = 0;
        this.BirdZap.gameObject.active = false;
    }

    /// <summary>
    /// Turns blue fog on, off, on and off in 0.1 s steps, about 0.3 s in all. It always ends with
    /// fog off, whatever the setting was before.
    /// </summary>
    public IEnumerator FogFlicker()
    {
        RenderSettings.fogColor = Color.blue;
        RenderSettings.fog = true;
        yield return new WaitForSeconds(0.1f);
        RenderSettings.fog = false;
        yield return new WaitForSeconds(0.1f);
        RenderSettings.fog = true;
        yield return new WaitForSeconds(0.1f);
        RenderSettings.fog = false;
    }
}
