/*
 * Runs a draining gauge. Liquid's y scale starts at 0.255 and drops by half the static subtract
 * once every fireRate seconds. Seven lights turn green while the level is above their thresholds,
 * and an empty gauge triggers game over. Game over plays the guide's GameOver clip, sets
 * GameOverHide.ap to 1, moves the on-screen controls to world z -3 and deactivates the Elec_Arrow
 * object if one exists.
 */
using UnityEngine;

public class POMControl : MonoBehaviour {
	
	public Transform Liquid;
	public float Speed;
	public static float subtract;
	public float MaxLiquid;
	private float nextFire;
	public float fireRate = 1.0f;
	public Transform Light1;
	public Transform Light2;
	public Transform Light3;
	public Transform Light4;
	public Transform Light5;
	public Transform Light6;
	public Transform Light7;
	public Material LightGreen;
	public Material LightOff;
	public Transform GameOverGuide;
	public Transform JoyStick;
	public Transform ScoreBack;
	public Transform JoyRing;
	public Transform PoopBTN;
	public Transform POMCover;
	public Transform POMLiquid;
	public Transform POMLight1;
	public Transform POMLight2;
	public Transform POMLight3;
	public Transform POMLight4;
	public Transform POMLight5;
	public Transform POMLight6;
	public Transform POMLight7;
	public Transform PauseBTN;
	public GameObject ElecArrow;

	public void Start () {
		Vector3 StartScale = Liquid.transform.localScale;
		StartScale.y = 0.255f;
		Liquid.transform.localScale = StartScale;
	}
	
	public void Update () {

		    if (Time.time > nextFire) {
		        nextFire = Time.time + fireRate;
		        Vector3 Drain = Liquid.transform.localScale;
		        // A negative subtract raises the level instead, and the MaxLiquid cap at the end
		        // of Update bounds it. With subtract at 0.02 the level loses 0.01 per tick, so
		        // from 0.255 it passes zero after 26 ticks.
		        Drain.y = Liquid.transform.localScale.y - subtract/2;
		        Liquid.transform.localScale = Drain;
	    	}
	    	// Thresholds fall from Light1 to Light7, so the lights go out from the top down. At a
	    	// level of 0.15, Light1 to Light3 are off and Light4 to Light7 are green.
	    	if (Liquid.transform.localScale.y > 0.23f) {
	    		Light1.transform.renderer.material = LightGreen;
			} else {
				Light1.transform.renderer.material = LightOff;
			}
	    	if (Liquid.transform.localScale.y > 0.2f) {
	    		Light2.transform.renderer.material = LightGreen;
			} else {
				Light2.transform.renderer.material = LightOff;
			}
	    	if (Liquid.transform.localScale.y > 0.16f) {
	    		Light3.transform.renderer.material = LightGreen;
			} else {
				Light3.transform.renderer.material = LightOff;
			}
			if (Liquid.transform.localScale.y > 0.13f) {
	    		Light4.transform.renderer.material = LightGreen;
			} else {
				Light4.transform.renderer.material = LightOff;
			}
	    	if (Liquid.transform.localScale.y > 0.095f) {
	    		Light5.transform.renderer.material = LightGreen;
			} else {
				Light5.transform.renderer.material = LightOff;
			}
	    	if (Liquid.transform.localScale.y > 0.06f) {
	    		Light6.transform.renderer.material = LightGreen;
			} else {
				Light6.transform.renderer.material = LightOff;
			}
	    	if (Liquid.transform.localScale.y > 0.03f) {
	    		Light7.transform.renderer.material = LightGreen;
			} else {
				Light7.transform.renderer.material = LightOff;
			}
	    	// Once clamped to 0, the level goes negative again on the next tick, so this branch
	    	// repeats. The guide's z check decides whether the game-over steps run again.
	    	if (Liquid.transform.localScale.y < 0) {
				Vector3 Emptied = Liquid.transform.localScale;
				Emptied.y = 0;
				Liquid.transform.localScale = Emptied;
				if (GameOverGuide.transform.localPosition.z < 0) {
					GameOverGuide.animation.Play ("GameOver");
					GameOverHide.ap = 1;
					Vector3 JoyPos = JoyStick.transform.position;
					JoyPos.z = -3;
					JoyStick.transform.position = JoyPos;
					Vector3 PoopPos = PoopBTN.transform.position;
					PoopPos.z = -3;
					PoopBTN.transform.position = PoopPos;
					Vector3 POMPos = POMCover.transform.position;
					POMPos.z = -3;
					POMCover.transform.position = POMPos;
					Vector3 PausePos = PauseBTN.transform.position;
					PausePos.z = -3;
					PauseBTN.transform.position = PausePos;
					Vector3 ScorePos = ScoreBack.transform.position;
					ScorePos.z = -3;
					ScoreBack.transform.position = ScorePos;
					if (GameObject.Find("Elec_Arrow")){
						ElecArrow = GameObject.Find("Elec_Arrow");
						ElecArrow.active = false;
					}
				}
			}
			// The cap runs after the lights, so on a frame above MaxLiquid the lights are set from
			// the uncapped value.
			if (Liquid.transform.localScale.y > MaxLiquid) {
				Vector3 Capped = Liquid.transform.localScale;
				Capped.y = MaxLiquid;
				Liquid.transform.localScale = Capped;
			}
	}
}
