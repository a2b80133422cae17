/*
 * Flickers between Shock1 and Shock2 once a frame while the object is above WireHeight; at or
 * below that height, the texture and texCount stay as they were.
 */
using UnityEngine;

public class Ele_ShockScript : MonoBehaviour
{
    public Texture Shock1;
    public Texture Shock2;
    public float Speed;
    public int texCount;
    public float WireHeight;
    public float CrossPole;
    public Vector3 StartPos;

    public void Start()
    {
        this.StartPos = this.transform.position;
    }

    public void Update()
    {
        if (this.transform.position.y <= this.WireHeight)
            return;
        // texCount 0 and 1 alternate, but a start value above 1 keeps showing Shock2.
        if (this.texCount == 1)
        {
            this.renderer.material.mainTexture = this.Shock1;
            --this.texCount;
        }
        else
        {
            this.renderer.material.mainTexture = this.Shock2;
            ++this.texCount;
        }
    }
}
