/*
 * Start has an empty body, so this component does nothing when it runs.
 */
using UnityEngine;

public class StartSceneDeleteAd : MonoBehaviour 
{
    public virtual void  Start ()
    {
    }
}
