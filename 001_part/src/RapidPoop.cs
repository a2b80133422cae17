using UnityEngine;

public class RapidPoop : MonoBehaviour {
	/// <summary>
	/// Pedestrian hits counted toward rapid poop; Person_Hit adds one a scoring hit.
	/// </summary>
	public static int RapidPoopCount;
	/// <summary>
	/// Set to 1 by Poop_Kill when a dropping lands on the ground.
	/// </summary>
	public static int RapidPoopActive;
}
