/*
 * Keeps a pedestrian on its own sidewalk and makes it veer when another person is near. Update
 * clamps the parent's x between the two block markers on whichever side of StreetDiv the parent
 * stands. OnTriggerStay runs as a coroutine. It turns the parent 20 degrees left or right at
 * random, waits RotateTime, then snaps the yaw back to the heading recorded at Start. After that
 * it limits the yaw around a start heading of 180 or 0. Avoid_On gates the whole reaction, and
 * Person_Hit toggles it.
 */
using UnityEngine;
using System.Collections;

public class Person_Avoid : MonoBehaviour
{
    public GameObject StreetDiv;
    public GameObject SideWalkBlockL1;
    public GameObject SideWalkBlockL2;
    public GameObject SideWalkBlockR1;
    public GameObject SideWalkBlockR2;
    
    public float RotStart_x;
    public float RotStart_y;
    public float RotStart_z;
    
    public int Avoid_On=1;
    public int TurnDirect;
    
    public float RotateTime;
    
    public int AvoidingActive;

    public virtual void  Start ()
    {
        // RotateTime is set here in Start, so any inspector value is overwritten with half a
        // second.
        RotateTime = .5f;
        
        StreetDiv = GameObject.Find("StreetDiv");
        SideWalkBlockL1 = GameObject.Find("SideWalk_BlockL1");
        SideWalkBlockL2 = GameObject.Find("SideWalk_BlockL2");
        SideWalkBlockR1 = GameObject.Find("SideWalk_BlockR1");
        SideWalkBlockR2 = GameObject.Find("SideWalk_BlockR2");
        
        // The parent's yaw is stored because every turn is applied to the parent, and the trigger
        // sits on this child.
        RotStart_y = transform.parent.eulerAngles.y;
    }
    
    public virtual void  Update ()
    {
        // On the right side, x is kept between R1 and R2. For example, with R1 at 3 and R2 at 6, a
        // parent at x 7 is moved to 6. A parent exactly on StreetDiv's x matches neither side and
        // is left alone.
        if(transform.parent.position.x>StreetDiv.transform.position.x)
        {
            if(transform.parent.position.x > SideWalkBlockR2.transform.position.x)
            {
                Vector3 parentPos = transform.parent.position;
                parentPos.x = SideWalkBlockR2.transform.position.x;
                transform.parent.position = parentPos;
            }
            
            if(transform.parent.position.x < SideWalkBlockR1.transform.position.x)
            {
                Vector3 parentPos = transform.parent.position;
                parentPos.x = SideWalkBlockR1.transform.position.x;
                transform.parent.position = parentPos;
            } 
        }
        
        if(transform.parent.position.x<StreetDiv.transform.position.x)
        {
            if(transform.parent.position.x > SideWalkBlockL2.transform.position.x)
            {
                Vector3 parentPos = transform.parent.position;
                parentPos.x = SideWalkBlockL2.transform.position.x;
                transform.parent.position = parentPos;
            }
            if(transform.parent.position.x < SideWalkBlockL1.transform.position.x)
            {
                Vector3 parentPos = transform.parent.position;
                parentPos.x = SideWalkBlockL1.transform.position.x;
                transform.parent.position = parentPos;
            }   
        }
    }
	
    public virtual IEnumerator OnTriggerStay (Collider other  ) 
    {
        if(Avoid_On==1)
        {
            if(other.transform.tag == "person")
            {
            // Random.Range with ints excludes the upper bound, so TurnDirect is always 1 or 2 and
            // exactly one turn branch runs.
            TurnDirect = Random.Range (1, 3);
                
                if(TurnDirect == 1)
                {
                    transform.parent.Rotate (0, 20, 0);
                    // WaitForSeconds counts scaled time, so while the game is paused with
                    // timeScale 0, the person stays turned until play resumes.
                    yield return new WaitForSeconds (RotateTime);
                    Vector3 angles = transform.parent.eulerAngles;
                    angles.y = RotStart_y;
                    transform.parent.eulerAngles = angles;
                }
                
                if(TurnDirect == 2)
                {
                    transform.parent.Rotate (0, -20, 0);
                    yield return new WaitForSeconds (RotateTime);
                    Vector3 angles = transform.parent.eulerAngles;
                    angles.y = RotStart_y;
                    transform.parent.eulerAngles = angles;
                }
            }
            
            // These limits run after the turn branch's wait finishes, or at once when the other
            // collider is not a person. They apply only when the start yaw is exactly 180 or
            // exactly 0.
            if(RotStart_y == 180)
            {
                // For a start heading of 180, the yaw is kept within 140 to 220, that is 40
                // degrees either side.
                if(transform.parent.eulerAngles.y > 220)
                {
                    Vector3 angles = transform.parent.eulerAngles;
                    angles.y = 220;
                    transform.parent.eulerAngles = angles;
                }
                if(transform.parent.eulerAngles.y < 140)
                {
                    Vector3 angles = transform.parent.eulerAngles;
                    angles.y = 140;
                    transform.parent.eulerAngles = angles;
                }
            }
            
            if(RotStart_y == 0)
            {
                if(transform.parent.eulerAngles.y > 40)
                {
                    Vector3 angles = transform.parent.eulerAngles;
                    angles.y = 40;
                    transform.parent.eulerAngles = angles;
                }
                if(transform.parent.eulerAngles.y < -40)
                {
                    Vector3 angles = transform.parent.eulerAngles;
                    angles.y = -40;
                    transform.parent.eulerAngles = angles;
                }
            }
        }
    }	
}
