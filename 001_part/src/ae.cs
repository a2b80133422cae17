/*
 * Records the starting rotation in Awake, so it is set before any Start runs. The sidewalk
 * references and Avoid_On are not read here, and the trigger handler is empty.
 */
using UnityEngine;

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
        // The start rotation in whole degrees.
        RotStart_x = (int)transform.eulerAngles.x;
        // The int cast truncates, so a yaw of 179.9 is stored as 179.
        RotStart_y = (int)transform.eulerAngles.y;
        RotStart_z = (int)transform.eulerAngles.z;
    }

    public virtual void  OnTriggerStay ( Collider other   ) 
    {
    }
}
