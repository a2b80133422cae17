/*
 * Destroys its object once the frame counter Life passes LifeMax. The lifetime is counted in
 * frames, not seconds.
 */
using UnityEngine;

public class PoopSprayKill : MonoBehaviour 
{
    public int LifeMax;
    public int Life;
	
    public virtual void  Update ()
    {
        Life ++;
        if(Life>LifeMax)
        Destroy(gameObject);
    }
}
