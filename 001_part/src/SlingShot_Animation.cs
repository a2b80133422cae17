/*
 * Makes a walker stop and aim at the bird when it gets close. Each frame the sling mark is aimed
 * at Bird_Proxy. Beyond range, the character walks on at characterSpeed with its start rotation
 * and avoidance on. Within range and between the z of SlingShotRange1 and SlingShotRange2, it
 * stops, turns toward the bird and plays the slingshot clip. Both branches need Person_Hit.anim to
 * be 0 or 2, and aiming sets it to 2 so that walking can take over again.
 */
using UnityEngine;

public class SlingShot_Animation : MonoBehaviour
{
    public Transform target;
    public int reactionSpeed;
    public float range;
    public Transform missle;
    public Transform SlingShotRange1;
    public Transform SlingShotRange2;
    public int missleSpeed;
    public float fireRate;
    private float nextFire;
    public Transform slingBone;
    public Transform slingMark;
    public float StartRot_x;
    public float StartRot_y;
    public float StartRot_z;
    public person_Move script;
    public Person_Hit HitScript;
    public float characterSpeed;
    public Person_Avoid AvoidScript;
    public Transform AvoidBox;
    public string AvoidBoxName;
    /// <summary>
    /// Because this field is static, every instance shares one value, and the instance that updates
    /// last in a frame decides it.
    /// </summary>
    public static int SlingAnimation;
    public Vector3 ShootingPos;
    public int Attacking;

    public SlingShot_Animation()
    {
        this.reactionSpeed = 10;
        this.range = 10f;
        this.missleSpeed = 200;
        this.fireRate = 1f;
        this.characterSpeed = 0.5f;
        this.AvoidBoxName = string.Empty;
    }

    public void Start()
    {
        this.StartRot_x = this.transform.localEulerAngles.x;
        this.StartRot_y = this.transform.localEulerAngles.y;
        this.StartRot_z = this.transform.localEulerAngles.z;
        this.script = (person_Move)this.GetComponent("person_Move");
        this.target = GameObject.Find("Bird_Proxy").transform;
        this.HitScript = (Person_Hit)this.GetComponent("Person_Hit");
        this.SlingShotRange1 = GameObject.Find("SlingShotRange1").transform;
        this.SlingShotRange2 = GameObject.Find("SlingShotRange2").transform;
        this.AvoidBox = this.transform.Find(this.AvoidBoxName);
        this.AvoidScript = (Person_Avoid)this.AvoidBox.GetComponent("Person_Avoid");
    }

    public void Update()
    {
        this.slingMark.transform.LookAt(this.target);
        // At a distance exactly equal to range, neither branch runs and the character keeps its
        // last state.
        if (Vector3.Distance(this.transform.position, this.target.position) > this.range && (this.HitScript.anim == 0 || this.HitScript.anim == 2))
        {
            SlingShot_Animation.SlingAnimation = 0;
            this.AvoidScript.Avoid_On = 1;
            this.transform.localEulerAngles = new Vector3(this.StartRot_x, this.StartRot_y, this.StartRot_z);
            this.script.speed = this.characterSpeed;
            this.animation.Play("walk");
        }
        if (Vector3.Distance(this.transform.position, this.target.position) < this.range && this.transform.position.z > this.SlingShotRange1.position.z && this.transform.position.z < this.SlingShotRange2.position.z && (this.HitScript.anim == 0 || this.HitScript.anim == 2))
        {
            this.Attacking = 1;
            this.ShootingPos = this.transform.position;
            this.HitScript.anim = 2;
            this.AvoidScript.Avoid_On = 0;
            SlingShot_Animation.SlingAnimation = 1;
            this.script.speed = 0.0f;
            Quaternion q = Quaternion.LookRotation(this.target.position - this.transform.position, Vector3.up);
            // Turns a fraction of the remaining angle each frame. With a deltaTime of 0.02 and a
            // reactionSpeed of 10, t is 0.2, so a fifth of the gap closes per frame.
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, q, Time.deltaTime * this.reactionSpeed);
            Quaternion rotation = this.transform.rotation;
            // Zeroing x and z leaves only the y and w parts, which is a turn about the vertical
            // axis, so the character stays upright while aiming.
            rotation.x = 0f;
            this.transform.rotation = rotation;
            rotation = this.transform.rotation;
            rotation.z = 0f;
            this.transform.rotation = rotation;
            this.animation.CrossFade("slingshot");
        }
        if (SlingShot_Animation.SlingAnimation != 1 || Time.time <= this.nextFire)
            return;
        this.nextFire = Time.time + this.fireRate;
    }
}
