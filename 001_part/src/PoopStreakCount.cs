using UnityEngine;

public class PoopStreakCount : MonoBehaviour {
	/// <summary>
	/// Hits in a row: each scoring hit adds one, a dropping that lands on the ground sets it to 0.
	/// </summary>
	public static int bd;
}
