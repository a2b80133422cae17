/*
 * Spawns one copy of the poop prefab at this object's position and rotation when it starts.
 */
using UnityEngine;

public class Start_objects : MonoBehaviour 
{
    public Transform poop;
	
    public virtual void  Start ()
    {
        Instantiate (poop, transform.position, transform.rotation);
    }
}
