/*
 * Makes this object a new-game button. Any touch start arms ButtonDown, and raycasts park HitPoint
 * on the touched object, showing the pressed texture only over this button. A release with
 * HitPoint here loads save slot 0 of BirdPoopSave. When no save exists, it instead creates and
 * activates that profile and loads LoadingLevel.
 */
using UnityEngine;

public class NewGameGUI : MonoBehaviour {
	 public string LoadingLevel = "";
	 public Texture DownTexture;
	 public Texture UpTexture;
	 public Transform ThisButton;
	 public Transform HitPoint;
	 public Camera Camera1;
	 public int ButtonDown;
	
	public void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
	      Touch touch = Input.GetTouch (i);
	      if (Input.GetTouch (i).phase == TouchPhase.Began){
	      	ButtonDown = 1;
	      }
	      Ray ray = Camera1.ScreenPointToRay (new Vector3(touch.position.x, touch.position.y));
	      RaycastHit hit;
			if (Physics.Raycast(ray, out hit) && ButtonDown == 1) {
				// Snapping the point to the hit object's position lets the exact position checks
				// here and in the release branch match.
				hit.point = hit.transform.position;
				HitPoint.position = hit.point;
		    if (hit.transform.position == transform.position && ButtonDown == 1){
			  renderer.material.mainTexture = DownTexture;
		    } else {
		      renderer.material.mainTexture = UpTexture;
		    }
			}
			if (Input.GetTouch (i).phase == TouchPhase.Ended){
				renderer.material.mainTexture = UpTexture;
				if (HitPoint.position == transform.position && ButtonDown == 1) {
					renderer.material.mainTexture = DownTexture;
					ButtonDown = 0;
		      		if (SaveGameMaster.SaveGameExists("BirdPoopSave", 0)){
						SaveGameMaster.instance.Load("BirdPoopSave", 0);
						}else{
							SaveGameMaster.CreateProfile("BirdPoopSave");
							SaveGameMaster.SetActiveProfile("BirdPoopSave");
		      				Application.LoadLevel(LoadingLevel);
		      			}
		      	}
			}
    	}
	}
}
