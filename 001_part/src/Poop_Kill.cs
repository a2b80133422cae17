/*
 * Handles a dropped poop. It is destroyed on falling below y -1, on hitting a person, or on
 * touching the ground. Touching the ground spawns PoopSpray at the poop's position using the spray
 * prefab's own rotation. A ground collision, but not a ground trigger, also resets the streak
 * count and sets the RapidPoop and NukePoop active flags.
 */
using UnityEngine;

public class Poop_Kill : MonoBehaviour 
{
    public int Score= 10;
    public Transform PoopStart;
    public GameObject POMLiquid;
    public float POM_Points;
    public int OrbNumber;
    public int OrbNumberMax;
    public int NukePoopAmount;
    public Transform PoopSpray;
    
    public Transform Streak1Orb;
	
    public virtual void  Start ()
    {
        // The integer Random.Range excludes its maximum, so with OrbNumberMax 5 the result is 1 to
        // 4.
        OrbNumber = Random.Range(1,OrbNumberMax);
    }
    
    public virtual void  Update ()
    {
	if(transform.position.y < -1 )
            Destroy(gameObject);
    }
	
    public virtual void OnCollisionEnter ( Collision collision   ) 
    {
        if(collision.gameObject.tag == "person")
        Destroy(gameObject);
		
        if(collision.gameObject.tag == "ground")
        {
            PoopStreakCount.bd = 0;
            RapidPoop.RapidPoopActive = 1;
            NukePoop.NukePoopActive = 1;
            
            Instantiate (PoopSpray, transform.position, PoopSpray.rotation);
            Destroy(gameObject);
        }
    }
	
    public virtual void OnTriggerEnter ( Collider other   ) 
    {
        if(other.gameObject.tag == "ground")
        {
            Instantiate (PoopSpray, transform.position, PoopSpray.rotation);
            Destroy(gameObject);
        }
    }
}
