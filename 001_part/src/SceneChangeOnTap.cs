/*
 * A tap button that loads Level_Name. Each touch is raycast from the camera, and a hit is matched
 * to this button by position equality. A touch ending over the button destroys the banner, loads
 * the level and unmutes the audio listener. If this is the new-game button, it also loads the
 * "BirdPoopSave" profile or creates and activates it.
 */
using UnityEngine;

public class SceneChangeOnTap : MonoBehaviour 
{
    public bool NewGameBTN;
    public string Level_Name = "";
    public Camera Camera;
    public Texture DownTexture;
    public Texture UpTexture;
	
    public virtual void  Update ()
    {
        int iMax = Input.touchCount;
        for (int i = 0; i < iMax; i++)
        {
            Touch mTouch = Input.GetTouch(i);
            Ray mRay = Camera.ScreenPointToRay (new Vector3 (mTouch.position.x, mTouch.position.y));
            RaycastHit mHit;
            
            if (Physics.Raycast(mRay, out mHit))
            {
                if(Input.GetTouch(i).phase == TouchPhase.Began && mHit.transform.position == transform.position)
                    renderer.material.mainTexture = DownTexture;
                
                if(Input.GetTouch(i).phase == TouchPhase.Ended && mHit.transform.position == transform.position)
                {
                    AdMobAndroid.destroyBanner();
                    renderer.material.mainTexture = UpTexture;
                    // The statements after the load call still run in this frame, so audio and the
                    // save profile are handled here.
                    Application.LoadLevel (Level_Name);
                    AudioListener.pause = false;
                    AudioListener.volume = 1;
                    
                    // Only the new-game button loads or creates the save.
                    if(NewGameBTN)
                    {
                        if (SaveGameMaster.SaveGameExists("BirdPoopSave", 0))     
                        {                         
                        // the save game exists 
                        
                        SaveGameMaster.instance.Load("BirdPoopSave", 0);
                        }                                       
                        else                      
                        { 
                            SaveGameMaster.CreateProfile("BirdPoopSave"); 
                            SaveGameMaster.SetActiveProfile("BirdPoopSave"); 
                        }
                    }
                }
            }
             
            // This runs for every touch after the checks above, so the last touch in the loop
            // decides which texture the button shows this frame.
            if(mHit.transform != null && mHit.transform.position == transform.position)
                renderer.material.mainTexture = DownTexture;
            else
                renderer.material.mainTexture = UpTexture;
        }       
    }
}
