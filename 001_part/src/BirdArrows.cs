/*
 * Acts as an on-screen hold button. Each frame, any touch whose ray hits this object's position
 * swaps in BTNDown and moves the bird along its x by speed per second. It also cross-fades the
 * body to RunAnimation unless this object's "Shocked" clip is playing. A touch ending anywhere
 * restores BTNUp and idle2.
 */
using UnityEngine;

public class BirdArrows : MonoBehaviour {

	public Texture BTNDown;
	public Texture BTNUp;
	public Camera Camera;
	public Transform bird;
	public Transform birdBody;
	public float speed;
	public string RunAnimation = "";
	public string ShockedAnimation = "";

	public void Start () {
		
	}
	
	public bool Update () {
		for (int i = 0; i < Input.touchCount; i++) {
	      Touch touch = Input.GetTouch (i);
	      Ray ray = Camera.ScreenPointToRay (new Vector3(touch.position.x, touch.position.y));
	      RaycastHit hit;
				if (Physics.Raycast(ray, out hit) && hit.transform.position == transform.position) {
					transform.renderer.material.mainTexture = BTNDown;
					bird.transform.Translate(speed * Time.deltaTime, 0, 0);
					if(animation.IsPlaying("Shocked")){
						return false;
					}
					else{
						birdBody.animation.CrossFade (RunAnimation);
					}
		      	}
			if (Input.GetTouch (i).phase == TouchPhase.Ended){
				transform.renderer.material.mainTexture = BTNUp;
				birdBody.animation.CrossFade ("idle2");
			}
		}
		return false;
	}
}
