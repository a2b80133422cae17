/*
 * Runs the game-over menu. A touch starting on Retry or Quit swaps in that button's pressed
 * texture, and a release acts on whichever button HitPoint sits on. The first Retry release hides
 * the scores and buttons and shows a percentage countdown that climbs by one every fireRate
 * seconds. At 100 the Retry button comes back, and a second Retry release removes the ad banner,
 * keeps the high score in the static RetryHighScore and loads LoadingLevel. Quit exits the
 * application.
 */
using UnityEngine;

public class GameOverMenu : MonoBehaviour {
	public string LoadingLevel = "";
	private float nextFire;
	public float fireRate = 1.0f;
	public Transform RetryBTN;
	public Transform QuitBTN;
	public Transform GameOverGuide;
	public Texture RetryDownTexture;
	public Texture RetryUpTexture;
	public Texture RetryBackDrop;
	public Texture RetryActiveBack;
	public Texture QuitDownTexture;
	public Texture QuitUpTexture;
	public Transform GameOverScore;
	public Transform HighScore;
	public Transform CountDownNumber;
	public int CountDown = 10;
	public int RetryDown;
	public int QuitDown;
	public GameObject ElecArrow;
	public Transform HitPoint;
	public Camera Camera;
	public static float RetryHighScore;

	public void Start () {
		CountDownNumber.gameObject.active = false;
	}

	public void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
	      Touch touch = Input.GetTouch (i);
	      Ray ray = Camera.ScreenPointToRay (new Vector3(touch.position.x, touch.position.y));
	      RaycastHit hit;

				if (Physics.Raycast(ray, out hit)) {
					if (Input.GetTouch (i).phase == TouchPhase.Began && hit.transform.position == RetryBTN.transform.position) {
						RetryBTN.renderer.material.mainTexture = RetryDownTexture;
					}
					if (Input.GetTouch (i).phase == TouchPhase.Began && hit.transform.position == QuitBTN.transform.position) {
						QuitBTN.renderer.material.mainTexture = QuitDownTexture;
					}
				}
				if(Input.GetTouch (i).phase == TouchPhase.Ended){
					RetryBTN.renderer.material.mainTexture = RetryUpTexture;
					QuitBTN.renderer.material.mainTexture = QuitUpTexture;
					// HitPoint is compared by exact position, so it must be moved onto a button's
					// transform position for a release to count.
					if (HitPoint.transform.position == RetryBTN.transform.position && CountDown < 99) {
				    GameOverGuide.renderer.material.mainTexture= RetryBackDrop;
				    GameOverScore.gameObject.active = false;
				    HighScore.gameObject.active = false;
				    QuitBTN.gameObject.active = false;
				    RetryBTN.gameObject.active = false;
				    CountDownNumber.gameObject.active = true;
				  } 
				  if (HitPoint.transform.position == RetryBTN.transform.position && CountDown > 99) {
				  	AdMobAndroid.hideBanner (true);
				    AdMobAndroid.destroyBanner ();
				  	RetryHighScore = HighScore_Number.HighScore;
				  	Application.LoadLevel(LoadingLevel);
				  } 
				  if (HitPoint.transform.position == QuitBTN.transform.position) {
				  	Application.Quit();
				  }
				}
			}
    	// nextFire starts at 0, so the first step lands on the first active frame. The text is
    	// written before the step, so 100% is the last value shown. From the default of 10 with
    	// fireRate 1, reaching 101 takes 91 steps, about 91 seconds.
    	if (CountDownNumber.gameObject.active) {
    		CountDownNumber.GetComponent<TextMesh>().text = "" + CountDown + "%";
    		if (Time.time > nextFire) {
			    nextFire = Time.time + fireRate;
			    CountDown++;
			  }
    	}
    	if (CountDown > 100) {
    		CountDown = 100;
    		CountDownNumber.gameObject.active = false;
    		GameOverGuide.renderer.material.mainTexture = RetryActiveBack;
    		RetryBTN.gameObject.active = true;
    		RetryBTN.transform.localPosition = new Vector3(0,-.002f,0);
    	}
  }
}
