/*
 * Drives a touch joystick knob. Each frame every touch is raycast, and a hit on one of the nine
 * zone colliders snaps the knob to that zone and records the touch's finger id in LastFinger.
 * While ShockTrigger.ShockAni is 0, the left zones cross-fade the bird to MoveRight2 and the right
 * zones to MoveLeft2. The dead zone returns the bird to idle2. When the recorded finger lifts, the
 * knob goes back to the dead zone, and its local x is then clamped around the start position.
 */
using UnityEngine;

public class Joystick3d : MonoBehaviour {
	
	public float JoySpeed;
	public Camera Camera;
	public Transform MovingObject;
	public float MoveSpeed;
	public Transform bird;
	public int LastFinger = -1;
	public Vector3 JoyStart;
	public Transform LeftZone1;
	public Transform LeftZone2;
	public Transform LeftZone3;
	public Transform LeftZone4;
	public Transform RightZone1;
	public Transform RightZone2;
	public Transform RightZone3;
	public Transform RightZone4;
	public Transform DeadZone;
	public float JoyMaxX;
	public float JoyLowX;
	public int following;

	public void Start () {
		// The clamp range is measured from this local position, so it must be the knob's resting
		// spot when the scene starts.
		JoyStart = transform.localPosition;
	}

	public void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
	      Touch touch = Input.GetTouch (i);
	      Ray ray = Camera.ScreenPointToRay (new Vector3(touch.position.x, touch.position.y));
	      // Defaulted because the zone checks below read hit even when the raycast misses; in that
	      // case hit.transform is null.
	      RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(ray, out hit)) {
				// start following on touch
				if (Input.GetTouch (i).phase == TouchPhase.Began && hit.transform.position == transform.position) {
					LastFinger = touch.fingerId;
					following = 1;
				}
			}
				if (Input.touchCount < 0) {
				transform.position = DeadZone.position;
			}
			// Replays idle2 on every frame the knob rests on the dead zone, unless the shock gate
			// is set.
			if (transform.position == DeadZone.position){if (ShockTrigger.ShockAni == 0){bird.animation.CrossFade("idle2");}}
			if(hit.transform == DeadZone) {
			 	LastFinger = touch.fingerId;
				transform.position = DeadZone.position;
				bird.animation.CrossFade("idle2");
			}
			if(hit.transform == LeftZone1||hit.transform == LeftZone2||hit.transform == LeftZone3||hit.transform == LeftZone4){if (ShockTrigger.ShockAni == 0){bird.animation.CrossFade("MoveRight2");}}
			if (hit.transform == LeftZone1) {
			 	LastFinger = touch.fingerId;
				transform.position = LeftZone1.position;
			}
			if (hit.transform == LeftZone2) {
			 	LastFinger = touch.fingerId;
				transform.position = LeftZone2.position;
			}
			if (hit.transform == LeftZone3) {
			 	LastFinger = touch.fingerId;
				transform.position = LeftZone3.position;
			}
			if (hit.transform == LeftZone4) {
			 	LastFinger = touch.fingerId;
				transform.position = LeftZone4.position;
			}
			if(hit.transform == RightZone1||hit.transform == RightZone2||hit.transform == RightZone3||hit.transform == RightZone4){if (ShockTrigger.ShockAni == 0){bird.animation.CrossFade("MoveLeft2");}}
			if (hit.transform == RightZone1){
			 	LastFinger = touch.fingerId;
				transform.position = RightZone1.position;
			}
			if (hit.transform == RightZone2){
			 	LastFinger = touch.fingerId;
				transform.position = RightZone2.position;
			}
			if (hit.transform == RightZone3) {
			 	LastFinger = touch.fingerId;
				transform.position = RightZone3.position;
			}
			if (hit.transform == RightZone4) {
			 	LastFinger = touch.fingerId;
				transform.position = RightZone4.position;
			}
			if (Input.touches.Length == 0) {
				LastFinger = 0;
			}
			if (LastFinger == 1) {
				if (Input.GetTouch (i).phase == TouchPhase.Ended){
					LastFinger = 0;
				}
			}
			// The finger that last steered, lifted: the knob goes back to the centre.
			if (touch.fingerId == LastFinger && touch.phase == TouchPhase.Ended) {
				 	transform.localPosition = DeadZone.localPosition;
				 	following = 0;
				 	bird.animation.CrossFade("idle2");
			}
			// clamp on the x
			if (transform.localPosition.x > JoyStart.x + JoyMaxX) {
				Vector3 knobPos = transform.localPosition;
				knobPos.x = JoyStart.x + JoyMaxX;
				transform.localPosition = knobPos;
			}
			if (transform.localPosition.x < JoyStart.x - JoyLowX) {
				Vector3 knobPos = transform.localPosition;
				knobPos.x = JoyStart.x - JoyLowX;
				transform.localPosition = knobPos;
			}
    	}
	}

}
