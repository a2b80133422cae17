using UnityEngine;

public class NukePoop : MonoBehaviour {
	/// <summary>
	/// Set to 1 by Poop_Kill when a dropping lands on the ground.
	/// </summary>
	public static int NukePoopActive;
}
