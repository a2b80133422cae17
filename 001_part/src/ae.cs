using UnityEngine;

/// <summary>
/// Stores its transform's starting rotation; the trigger handler is empty.
/// </summary>
public class ae : MonoBehaviour
{
    public Transform SideWalkBlockL;
    public Transform SideWalkBlockR;
    
    public int RotStart_x;
    public int RotStart_y;
    public int RotStart_z;
    
    public int Avoid_On=1;
    
    public virtual void  Awake ()
    {
        // transform.rotation is a quaternion, so these are quaternion components cast to int, not
        // angles.
        RotStart_x = (int)transform.rotation.x;
        RotStart_y = (int)transform.rotation.y;
        RotStart_z = (int)transform.rotation.z;
    }

    public virtual void  OnTriggerStay ( Collider other   ) 
    {
    }
	
    public virtual void Main () {}
}
