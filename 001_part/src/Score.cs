/*
 * Holds the running score in a static field that Person_Hit adds to. Any Score component zeroes it
 * when it starts.
 */
using UnityEngine;

public class Score : MonoBehaviour 
{
    public static int score;
	
    public virtual void Start () 
    {
        Score.score = 0;    
    }
}
