/*
 * Flies forward along its own facing by speed units every frame, a step not scaled by time, and
 * destroys itself once its height goes above MaxHeight.
 */
using System;
using UnityEngine;

public class Slingshot_Missle : MonoBehaviour
{
    public float speed;
    public float MaxHeight;

    public Slingshot_Missle()
    {
        this.speed = 4f;
        this.MaxHeight = 1.9f;
    }

    public void Update()
    {
        this.transform.Translate(Vector3.forward * this.speed);
        if (this.transform.position.y <= this.MaxHeight)
            return;
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
