/*
 * Clears the static Paused flag and sets timeScale to 1 when its scene starts, because both
 * outlive scene loads.
 */
using UnityEngine;

public class Pause_StartUnPaused : MonoBehaviour 
{
    public virtual void  Start () 
    {
        PauseScript.Paused = 0;
        Time.timeScale = 1;
    }
}
