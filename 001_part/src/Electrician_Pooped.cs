/*
 * Drives an electrician who heads for a telephone pole while he is inside a z band and the timer
 * is running, and who is put out of action by a poop hit. Update restarts the RunToTelePole
 * coroutine each frame, and it picks TelePole1 or TelePole2 by which side of StreetDiv he is on.
 * Within TelDist of the pole it stops him, waits a second, plays the matching arrow animation,
 * shows the zap particles and lifts ShockGuide to WireHeight, where ShockTrigger finds it by name.
 * A hit sets PoopedOn to 1, after which Update calls Pooped_On every frame to undo all of this.
 */
using System;
using UnityEngine;

public class Electrician_Pooped : MonoBehaviour
{
    public Transform ScoreCard;
    public Transform poop;
    public int anim;
    public person_Move script;
    public int score;
    public float ShockPoints;
    public Texture PoopedTexture;
    public Transform BodyChild;
    public GameObject TelePole1;
    public GameObject TelePole2;
    public float RunSpeed;
    public float RunRangeMax;
    public float RunRangeLow;
    public GameObject StreetDiv;
    /// <summary>
    /// This is 0 while he is active and 1 after a poop hit, and nothing here sets it back.
    /// </summary>
    public int PoopedOn;
    public GameObject ShockRight;
    public GameObject ShockLeft;
    public Transform ZapParticles;
    public GameObject ElecArrowR;
    public GameObject ElecArrowL;
    public Vector3 ElecArrowStart;
    public Vector3 ElecArrowRStart;
    public bool ArrowCreated;
    public float WireHeight;
    public Person_Avoid AvoidScript;
    public float StartRot_x;
    public float StartRot_y;
    public float StartRot_z;
    /// <summary>
    /// He starts fixing when a pole is closer than this distance. Pooped_On sets it to 0, and since
    /// a distance is never below 0, he can never reach a pole again.
    /// </summary>
    public float TelDist;
    public GameObject Timer;
    public Timer3d TimerScript;
    public float POM_Points;

    /// <summary>
    /// RunSpeed starts nonzero, and Update needs that before it will start any run.
    /// </summary>
    public Electrician_Pooped()
    {
        this.score = 10;
        this.RunSpeed = 1f;
    }

    public void Start()
    {
        // The start rotation in degrees, which Pooped_On restores.
        this.StartRot_x = this.transform.localEulerAngles.x;
        this.StartRot_y = this.transform.localEulerAngles.y;
        this.StartRot_z = this.transform.localEulerAngles.z;
        this.TelePole1 = GameObject.Find("TelePole1");
        this.TelePole2 = GameObject.Find("TelePole2");
        this.StreetDiv = GameObject.Find("StreetDiv");
        this.ShockRight = GameObject.Find("ShockGuide");
        this.ElecArrowL = GameObject.Find("Elec_ArrowL");
        this.ElecArrowR = GameObject.Find("Elec_ArrowR");
        // The arrow start positions are stored so Pooped_On and OnTriggerEnter can put the arrows
        // back after their animations have moved them.
        this.ElecArrowStart = this.ElecArrowL.transform.position;
        this.ElecArrowRStart = this.ElecArrowR.transform.position;
        // The particle object sits under the right hand of the rig and stays hidden until he works
        // on a pole.
        this.ZapParticles = this.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/ShockParticles");
        this.ZapParticles.gameObject.active = false;
        this.AvoidScript = (Person_Avoid)this.GetComponent("Person_Avoid");
        this.script = (person_Move)this.GetComponent("person_Move");
        this.Timer = GameObject.Find("Timer_time");
        this.TimerScript = (Timer3d)this.Timer.GetComponent("Timer3d");
    }

    public void Update()
    {
        // This is checked before the range tests, so the undo still runs after he leaves the z
        // band.
        if (this.PoopedOn == 1)
        {
            this.StopCoroutine("RunToTelePole");
            this.Pooped_On();
        }
        // A run starts only strictly between RunRangeLow and RunRangeMax. For example, with 5 and
        // 20, a z of 12 can start a run, while a z of 5 or 20 starts nothing.
        if (this.transform.position.z >= this.RunRangeMax)
            return;
        if (this.transform.position.z <= this.RunRangeLow)
            return;
        if (this.PoopedOn != 0)
            return;
        if (this.TimerScript.TimerTime <= 0)
            return;
        // A run starts on every frame that passes the checks and turns him toward the pole; the one
        // that reaches it sets RunSpeed to 0, so no other starts and the shock is raised once.
        if (this.RunSpeed == 0f)
            return;
        this.StartCoroutine("RunToTelePole");
    }

    /// <summary>
    /// Each call sets his speed and turns him toward the chosen pole. While he is farther than
    /// TelDist, the call reaches no yield and ends in the same call, so the steering comes from
    /// Update calling it again the next frame.
    /// </summary>
    public System.Collections.IEnumerator RunToTelePole()
    {
        this.script.speed = this.RunSpeed;
        // Right of StreetDiv (larger x) uses TelePole1 and the left arrow, while left of it uses
        // TelePole2 and the right arrow; for example, x of 2 against a divider at 0 picks
        // TelePole1. At an x equal to StreetDiv's, neither branch acts.
        if (this.transform.position.x > this.StreetDiv.transform.position.x)
        {
            // Avoidance is switched off for the run, and Pooped_On switches it back on.
            this.AvoidScript.Avoid_On = 0;
            this.animation.CrossFade("Run", 0.1f);
            this.transform.LookAt(this.TelePole1.transform);
            if (this.TelePole1 != null)
            {
                float Tele1Dist = Vector3.Distance(this.TelePole1.transform.position, this.transform.position);
                if (Tele1Dist < this.TelDist)
                {
                    this.animation.CrossFade("Fixxing", 0.1f);
                    // He stops at the pole, and Update starts no further run.
                    this.RunSpeed = this.script.speed = 0f;
                    yield return new WaitForSeconds(1f);
                    this.ElecArrowL.transform.animation.Play("Elec_Arrow_Left");
                    this.ZapParticles.gameObject.active = true;
                    Vector3 shockPos = this.ShockRight.transform.position;
                    shockPos.y = this.WireHeight;
                    this.ShockRight.transform.position = shockPos;
                }
            }
        }
        // This also ends the run after the TelePole1 branch, since x is still right of the
        // divider.
        if (this.transform.position.x >= this.StreetDiv.transform.position.x)
            yield break;
        this.AvoidScript.Avoid_On = 0;
        this.animation.CrossFade("Run", 0.1f);
        this.transform.LookAt(this.TelePole2.transform);
        if (this.TelePole2 != null)
        {
            float Tele2Dist = Vector3.Distance(this.TelePole2.transform.position, this.transform.position);
            if (Tele2Dist < this.TelDist)
            {
                this.animation.CrossFade("Fixxing", 0.1f);
                this.RunSpeed = this.script.speed = 0f;
                yield return new WaitForSeconds(1f);
                this.ElecArrowR.transform.animation.Play("Elec_Arrow_Right");
                this.ZapParticles.gameObject.active = true;
                Vector3 shockPos = this.ShockRight.transform.position;
                shockPos.y = this.WireHeight;
                this.ShockRight.transform.position = shockPos;
            }
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag != "poop")
            return;
        this.audio.Play();
        // Stops a run still waiting at the pole, so it raises no shock after the hit.
        this.StopCoroutine("RunToTelePole");
        this.BodyChild = this.transform.Find("Electrician");
        this.BodyChild.renderer.material.mainTexture = this.PoopedTexture;
        this.PoopedOn = 1;
        this.ZapParticles.gameObject.active = false;
        PoopStreakCount.bd++;
        UnityEngine.Object.Instantiate(this.ScoreCard, collision.transform.position, this.transform.rotation);
        // The int cast drops any fraction, so 40 plus 1.5 points gives 41.
        this.TimerScript.TimerTime = (int)(this.TimerScript.TimerTime + this.POM_Points);
        this.Timer.transform.parent.animation.Play("TimerPlus");
        Score.score += this.score;
    }

    /// <summary>
    /// This runs every frame while PoopedOn is 1, so each step must give the same result when
    /// repeated. It lowers ShockGuide to y = -1, hides the particles, stops and resets both arrows,
    /// restores the start rotation and runs him at speed 1.
    /// </summary>
    public void Pooped_On()
    {
        this.TelDist = 0f;
        this.AvoidScript.Avoid_On = 1;
        Vector3 shockPos = this.ShockRight.transform.position;
        shockPos.y = -1f;
        this.ShockRight.transform.position = shockPos;
        this.ZapParticles.gameObject.active = false;
        this.ElecArrowL.transform.animation.Stop();
        // Each arrow returns to its own start position.
        this.ElecArrowL.transform.position = this.ElecArrowStart;
        this.ElecArrowR.transform.animation.Stop();
        this.ElecArrowR.transform.position = this.ElecArrowRStart;
        this.transform.localEulerAngles = new Vector3(this.StartRot_x, this.StartRot_y, this.StartRot_z);
        this.animation.CrossFade("Run", 0.1f);
        this.script.speed = 1f;
    }

    /// <summary>
    /// This gives the same result as a collision hit, but it puts the arrows back at once and
    /// leaves PoopStreakCount.bd unchanged.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag != "poop")
            return;
        this.audio.Play();
        this.StopCoroutine("RunToTelePole");
        this.BodyChild = this.transform.Find("Electrician");
        this.BodyChild.renderer.material.mainTexture = this.PoopedTexture;
        this.PoopedOn = 1;
        this.ZapParticles.gameObject.active = false;
        this.ElecArrowL.transform.position = this.ElecArrowStart;
        this.ElecArrowR.transform.position = this.ElecArrowRStart;
        UnityEngine.Object.Instantiate(this.ScoreCard, other.transform.position, this.transform.rotation);
        this.TimerScript.TimerTime = (int)(this.TimerScript.TimerTime + this.POM_Points);
        this.Timer.transform.parent.animation.Play("TimerPlus");
        Score.score += this.score;
    }
}
