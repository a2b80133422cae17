/*
 * Swaps between two textures every frame. With texCount at 1 it shows Zap1 and drops to 0;
 * otherwise it shows Zap2 and rises, so 0 and 1 alternate.
 */
using UnityEngine;

public class BirdZap : MonoBehaviour
{
    public Texture Zap1;
    public Texture Zap2;
    public int texCount;

    public void Update()
    {
        if (this.texCount == 1)
        {
            this.renderer.material.mainTexture = this.Zap1;
            --this.texCount;
        }
        else
        {
            this.renderer.material.mainTexture = this.Zap2;
            ++this.texCount;
        }
    }
}
