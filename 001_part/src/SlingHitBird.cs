/*
 * A sling projectile that acts on entering the Bird_Proxy trigger. It takes slinghit off the
 * Timer3d time (60 becomes 40 with the default 20) and plays TimerSub. It then hides its renderer,
 * raises the static SlingHit_Active flag and starts the bird's shocked animation and a red fog
 * flash.
 */
using System;
using System.Collections;
using UnityEngine;

public class SlingHitBird : MonoBehaviour
{
    public float slinghit = 20f;
    public float hitdist = 0.2f;
    public GameObject bird;
    public Transform BirdChar;
    public static int SlingHit_Active;
    public GameObject Timer;
    public Timer3d TimerScript;

    public void Start()
    {
        this.Timer = GameObject.Find("Timer_time");
        this.TimerScript = (Timer3d)this.Timer.GetComponent("Timer3d");
        this.bird = GameObject.Find("Bird_Proxy");
        this.BirdChar = this.bird.transform.Find("bird");
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name != "Bird_Proxy")
            return;
        this.TimerScript.TimerTime = (int)(this.TimerScript.TimerTime - this.slinghit);
        this.Timer.transform.parent.animation.Play("TimerSub");
        // The object is only hidden, not destroyed, so its coroutines keep running. SlingShotHit
        // clears the flag and then destroys the object once the bird's Shocked clip has ended.
        this.renderer.enabled = false;
        SlingHitBird.SlingHit_Active = 1;
        this.StartCoroutine_Auto(this.SlingShotHit());
        this.StartCoroutine_Auto(this.FogFlicker());
    }

    public IEnumerator SlingShotHit()
    {
        this.BirdChar.animation.Play("Shocked");
        yield return new WaitForSeconds(this.BirdChar.animation["Shocked"].length);
        SlingHitBird.SlingHit_Active = 0;
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public IEnumerator FogFlicker()
    {
        RenderSettings.fogColor = Color.red;
        RenderSettings.fog = true;
        yield return new WaitForSeconds(0.1f);
        RenderSettings.fog = false;
    }
}
