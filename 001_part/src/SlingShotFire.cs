/*
 * Spawns one missle at Slingmark each time this transform's local z moves past Slingmark's local
 * z. Shooting blocks repeats until z drops back below the mark, and an exactly equal z changes
 * nothing.
 */
using System;
using UnityEngine;

public class SlingShotFire : MonoBehaviour
{
    public Transform missle;
    public float speed;
    public Transform Slingmark;
    public bool Shooting;

    public void Update()
    {
        if (this.transform.localPosition.z < this.Slingmark.localPosition.z)
            this.Shooting = false;
        if (this.transform.localPosition.z <= this.Slingmark.localPosition.z || this.Shooting)
            return;
        UnityEngine.Object.Instantiate(this.missle, this.Slingmark.transform.position, this.Slingmark.transform.rotation);
        this.Shooting = true;
    }
}
