/*
 * Shows the average frame rate in the attached GUIText every updateInterval seconds, coloured red
 * below 10, yellow below 30 and green otherwise.
 */
using System;
using UnityEngine;

public class FPSTest : MonoBehaviour {
    private float accum = 0;
    private int frames = 0;
    private float timeleft;
    public float updateInterval = 0.5F;

    void Awake() {
        useGUILayout = false;
    }

    void Start() {
        // Without a GUIText the component disables itself, so Update never runs.
        if( !guiText ) {
            Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }

    void Update() {
        timeleft -= Time.deltaTime;
        // This sums per-frame rates scaled by timeScale; a paused frame adds 0.
        accum += Time.deltaTime > 0 ? Time.timeScale/Time.deltaTime : 0;
        ++frames;

        if( timeleft <= 0.0 ) {
            // The result is the mean of the per-frame rates. For example, three frames of 0.02 s
            // each at timeScale 1 give 150 / 3 = 50 FPS.
            float fps = accum/frames;
            string format = System.String.Format("{0:F2} FPS",fps);
            guiText.text = format;

            if(fps < 10)
                guiText.material.color = Color.red;
            else if(fps < 30)
                guiText.material.color = Color.yellow;
            else
                guiText.material.color = Color.green;
            // The interval restarts from zero samples, so each reading covers only its own frames.
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
