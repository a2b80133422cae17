using UnityEngine;

public class POM_script : MonoBehaviour {
	/// <summary>
	/// The poop-o-meter's power on a 0 to 100 scale, read by POM_GUI and quit; it runs down in play
	/// and goes below zero once the meter is spent.
	/// </summary>
	public static float POWER = 100;
	/// <summary>
	/// Power lost a second of game time, so a pause holds it.
	/// </summary>
	public float Drain = 1;

	/// <summary>
	/// Each scene starts with the meter full.
	/// </summary>
	public void Start () {
		POWER = 100;
	}

	public void Update () {
		POWER -= Drain * Time.deltaTime;
	}
}
