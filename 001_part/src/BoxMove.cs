/*
 * Pushes the object along its local z by speed every frame, a per-frame step that is not scaled by
 * time.
 */
using System;
using UnityEngine;

public class BoxMove : MonoBehaviour
{
    public float speed;
    public float RunSpeed;
    public int NormalKill;
    public int SpecialKill;

    public void Update()
    {
        this.transform.Translate(0.0f, 0.0f, this.speed, Space.Self);
    }

    /// <summary>
    /// Hitting a "killplayer" object takes NormalKill and SpecialKill off the spawner's limits and
    /// destroys this box. Hitting "poop" switches it to RunSpeed and tints it red.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "killplayer")
        {
            PeopleSpawner.personLimit -= this.NormalKill;
            PeopleSpawner.SpecialPersonLimit -= this.SpecialKill;
            UnityEngine.Object.Destroy(this.gameObject);
        }
        if (!(collision.gameObject.tag == "poop"))
            return;
        this.speed = this.RunSpeed;
        this.renderer.material.color = Color.red;
    }
}
