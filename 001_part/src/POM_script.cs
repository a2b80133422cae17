using UnityEngine;

public class POM_script : MonoBehaviour {
	/// <summary>
	/// The poop-o-meter's power on a 0 to 100 scale, read by POM_GUI and quit.
	/// </summary>
	public static float POWER = 100;

	/// <summary>
	/// Each scene starts with the meter full.
	/// </summary>
	public void Start () {
		POWER = 100;
	}
}
