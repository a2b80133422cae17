/*
 * Counts down TimerTime, shown in this object's TextMesh, once every fireRate seconds and holds it
 * between 0 and MaxTime. Dropping below 0 sets the static GameOver flag. While the guide's local z
 * is negative, it also shows an AdMob banner, plays the GameOver clip, saves the high score to
 * BirdPoopSave slot 0, sets GameOverHide.ap and pushes the controls to world z -3. The parent's
 * tint follows its TimerSub and TimerPlus clips.
 */
using UnityEngine;

public class Timer3d : MonoBehaviour {
	public static int GameOver = 0;
	public int TimerTime;
	public int MaxTime;
	public float fireRate = 1.0f;
	private float nextFire;
	public Transform NukePoopBTN;
	public Transform RapidPoopBTN;
	public Transform JoyStick;
	public Transform ScoreBack;
	public Transform PoopBTN;
	public Transform PauseBTN;
	public GameObject ElecArrow;
	public Transform GameOverGuide;
	
	public void Start () {
		GameOver = 0;
	}

	public void Update () {
		// Ticks once per fireRate; reaching -1 is what the clamp below turns into game over, and
		// the ticks go on from the clamped 0.
		if (Time.time > nextFire && TimerTime > -1) {
        	nextFire = Time.time + fireRate;
        	TimerTime--;
        	// Sound plays each tick under 30 seconds until GameOver is set; the next tick stops it.
        	if (TimerTime < 30 && GameOver == 0) {
        		audio.Play();
        	} else if(TimerTime <= 0){
        				audio.Stop ();
        				}
    	}
    	// Values above 99 shift the text to local x .013; smaller values sit at 0.
    	if (TimerTime > 99) {
			Vector3 TextPos = transform.localPosition;
			TextPos.x = .013f;
			transform.localPosition = TextPos;
		} else {
			Vector3 TextPos = transform.localPosition;
			TextPos.x = 0;
			transform.localPosition = TextPos;
		}
		// This clamp runs after the tick, so TimerTime never shows above MaxTime.
		if (TimerTime > MaxTime) {
			TimerTime = MaxTime;
		}
		if (TimerTime < 0) {
			TimerTime = 0;
			GameOver = 1;
			if (GameOverGuide.transform.localPosition.z < 0) {
				AdMobAndroid.refreshAd();
				float densityScale = AdMobAndroid.getScreenDensity();
	        	// The banner's y is the screen height minus 50 density-scaled pixels; at 1280
	        	// pixels and a density of 2 it is 1180.
	        	AdMobAndroid.createBanner( AdMobAndroidAd.BANNER, 0, (Screen.height - 50 * densityScale ));
				AdMobAndroid.hideBanner( false );
				GameOverGuide.animation.Play ("GameOver");
				SaveGameMaster.instance.Save("BirdPoopSave", 0, "BirdPoopHighScore");
				GameOverHide.ap = 1;
					Vector3 JoyPos = JoyStick.transform.position;
					JoyPos.z = -3;
					JoyStick.transform.position = JoyPos;
					Vector3 PoopPos = PoopBTN.transform.position;
					PoopPos.z = -3;
					PoopBTN.transform.position = PoopPos;
					Vector3 PausePos = PauseBTN.transform.position;
					PausePos.z = -3;
					PauseBTN.transform.position = PausePos;
					Vector3 ScorePos = ScoreBack.transform.position;
					ScorePos.z = -3;
					ScoreBack.transform.position = ScorePos;
					Vector3 NukePos = NukePoopBTN.transform.position;
					NukePos.z = -3;
					NukePoopBTN.transform.position = NukePos;
					Vector3 RapidPos = RapidPoopBTN.transform.position;
					RapidPos.z = -3;
					RapidPoopBTN.transform.position = RapidPos;
				if (GameObject.Find("Elec_Arrow")){
						ElecArrow = GameObject.Find("Elec_Arrow");
						ElecArrow.active = false;
					}
			}
		}
		if (transform.parent.animation.IsPlaying ("TimerSub")) {
			transform.parent.renderer.material.color = Color.red;
		}
		if (transform.parent.animation.IsPlaying ("TimerPlus")) {
			transform.parent.renderer.material.color = Color.green;
		}
		// An idle parent is set to grey at half alpha, which clears the red or green tint.
		if (!transform.parent.animation.isPlaying) {
				transform.parent.renderer.material.color = new Color (.5f,.5f,.5f,.5f);
			}
		GetComponent<TextMesh>().text = "" + TimerTime;
		renderer.material.color = Color.red;
	}
}
