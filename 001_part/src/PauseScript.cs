/*
 * A touch-driven pause menu. Each frame it raycasts every touch from the assigned camera and shows
 * the pressed texture on any button touched as the touch begins. When a touch ends, all four
 * buttons return to their up textures, and the action is chosen by matching HitPoint's position
 * against each button. Pausing moves the menu to depth PauseOnCam, pushes the joystick and poop
 * button back, shows a banner, mutes audio and sets timeScale to 0. Play, or a second press of
 * pause, undoes all of this. Retry reloads LoadingLevel and quit exits the application.
 */
using UnityEngine;
 
public class PauseScript: MonoBehaviour 
{
    /// <summary>
    /// This is static, so one pause state is shared by every PauseScript and by
    /// Pause_StartUnPaused. 0 means running and 1 means paused, and the value decides whether the
    /// pause button pauses or resumes.
    /// </summary>
    public static int Paused;
    public Transform HitPoint;
    public string LoadingLevel = "";
    
    public Transform PlayBTN;
    public int PlayBTNDown;
    public Transform RetryBTN;
    public Transform QuitBTN;
    public Transform PauseBTN;
    public Texture PauseUpTexture;
    public Texture PauseDownTexture;
    
    public Texture PlayDownTexture;
    public Texture PlayUpTexture;
    public Texture RetryDownTexture;
    public Texture RetryUpTexture;
    public Transform RetryCountDownText;
    public int RetryCountDown;
    public GameObject Timer;
    public Timer3d TimerScript;
    public Texture QuitDownTexture;
    public Texture QuitUpTexture;
    public Transform Joystick;
    public Vector3 JoyStart;
    public Transform PoopBTN;
    public Vector3 PoopStart;
    
    public float GameSpeed;
    public float PauseOnCam;
    
    public Camera Camera;
    public Transform Audio_Cam;
    public Transform ThemeMusic;
    
    public virtual void  Start () 
    {
        Paused = 0;
        Time.timeScale = GameSpeed;
        // These are captured before any pause moves the controls, so resuming can put the joystick
        // and poop button back exactly. Pausing rewrites only z, and these copies keep the
        // original z.
        JoyStart = Joystick.transform.position;
        PoopStart = PoopBTN.transform.position;
        
        Timer = GameObject.Find("Timer_time");
        TimerScript = (Timer3d) Timer.GetComponent("Timer3d");
    }
    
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
                // Buttons are matched by comparing positions with Unity's approximate Vector3
                // equality, so any hit collider at the same position as a button counts as that
                // button.
                if(Input.GetTouch(i).phase == TouchPhase.Began && mHit.transform.position == RetryBTN.transform.position)
                    RetryBTN.renderer.material.mainTexture = RetryDownTexture;
                    
                if(Input.GetTouch(i).phase == TouchPhase.Began && mHit.transform.position == QuitBTN.transform.position)
                    QuitBTN.renderer.material.mainTexture = QuitDownTexture;
                    
                if(Input.GetTouch(i).phase == TouchPhase.Began && mHit.transform.position == PlayBTN.transform.position)
                    PlayBTN.renderer.material.mainTexture = PlayDownTexture;
                    
                if(Input.GetTouch(i).phase == TouchPhase.Began && mHit.transform.position == PauseBTN.transform.position)
                    PauseBTN.renderer.material.mainTexture = PauseDownTexture;      
            }
            
            // A release is handled even when the ray hit nothing. Every button returns to its up
            // texture, and the action taken depends on HitPoint's position, not on where the
            // finger lifted.
            if(Input.GetTouch(i).phase == TouchPhase.Ended)
            {
                RetryBTN.renderer.material.mainTexture = RetryUpTexture;
                QuitBTN.renderer.material.mainTexture = QuitUpTexture;
                PlayBTN.renderer.material.mainTexture = PlayUpTexture;
                PauseBTN.renderer.material.mainTexture = PauseUpTexture;
                
                if(HitPoint.transform.position == RetryBTN.transform.position)
                {
                    // timeScale is global and survives the reload, so it is restored to GameSpeed
                    // first. The three menu buttons then go to z -1 and the menu to z -5 before
                    // the level loads.
                    Time.timeScale = GameSpeed;
                    Vector3 quitPos = QuitBTN.transform.position;
                    quitPos.z = -1;
                    QuitBTN.transform.position = quitPos;
                    Vector3 retryPos = RetryBTN.transform.position;
                    retryPos.z = -1;
                    RetryBTN.transform.position = retryPos;
                    Vector3 playPos = PlayBTN.transform.position;
                    playPos.z = -1;
                    PlayBTN.transform.position = playPos;
                    Vector3 menuPos = transform.position;
                    menuPos.z = -5;
                    transform.position = menuPos;
                    TimerScript.TimerTime = 0;
                    Timer3d.GameOver = 1;
                    // The pause silenced the listener, which outlives the reload.
                    AudioListener.pause = false;
                    AudioListener.volume = 1;
                    AdMobAndroid.destroyBanner();
                    Application.LoadLevel (LoadingLevel);
                }
                if(HitPoint.transform.position == QuitBTN.transform.position)
                {
                    Application.Quit ();
                }
                // Play resumes the same way a second press of the pause button does: the menu goes
                // back to z -2, the joystick and poop button return to their saved positions,
                // music and listener come back on, and timeScale returns to GameSpeed.
                if(HitPoint.transform.position == PlayBTN.transform.position)
                {
                    AdMobAndroid.destroyBanner();
                    Vector3 menuPos = transform.localPosition;
                    menuPos.z = -2;
                    transform.localPosition = menuPos;
                    Joystick.transform.position = JoyStart;
                    PoopBTN.transform.position = PoopStart;
                    PauseBTN.renderer.material.mainTexture = PauseUpTexture;
                    Paused = 0;
                    ThemeMusic.audio.Play();
                    AudioListener.pause = false;
                    AudioListener.volume = 1;
                    Time.timeScale = GameSpeed;
                }
                // Checking Paused, with else-if below, makes one release either pause or resume,
                // never both.
                if(HitPoint.transform.position == PauseBTN.transform.position && Paused==0)
                {
                    float screenDensity = AdMobAndroid.getScreenDensity();
                    
                    // The banner is placed 50 density-scaled units above the bottom edge. With
                    // Screen.height 1280 and density 2, y is 1280 - 100 = 1180.
                    AdMobAndroid.createBanner(AdMobAndroidAd.Banner, 0, (Screen.height - (50 * screenDensity)));
                    Vector3 menuPos = transform.localPosition;
                    menuPos.z = PauseOnCam;
                    transform.localPosition = menuPos;
                    // The joystick and poop button are moved to z -3 rather than hidden, so
                    // resuming must restore JoyStart and PoopStart.
                    Vector3 joyPos = Joystick.transform.position;
                    joyPos.z = -3;
                    Joystick.transform.position = joyPos;
                    Vector3 poopPos = PoopBTN.transform.position;
                    poopPos.z = -3;
                    PoopBTN.transform.position = poopPos;
                    Paused = 1;
                    ThemeMusic.audio.Stop();
                    AudioListener.pause = true;
                    AudioListener.volume = 0;
                    // timeScale 0 freezes time-scaled movement and physics steps, but Update keeps
                    // running, so touches can still unpause the game.
                    Time.timeScale = 0;
                }
                else if(HitPoint.transform.position == PauseBTN.transform.position && Paused==1)
                {
                    AdMobAndroid.destroyBanner();
                    Vector3 menuPos = transform.localPosition;
                    menuPos.z = -2;
                    transform.localPosition = menuPos;
                    Joystick.transform.position = JoyStart;
                    PoopBTN.transform.position = PoopStart;
                    PauseBTN.renderer.material.mainTexture = PauseUpTexture;
                    Paused = 0;
                    ThemeMusic.audio.Play();
                    AudioListener.pause = false;
                    AudioListener.volume = 1;
                    Time.timeScale = GameSpeed;
                }
            }   
        }

    }
}
