using UnityEngine;

public class Bird_Anima : MonoBehaviour {
	/// <summary>
	/// 1 while the bird's poop clip plays, set by poop.
	/// </summary>
	public static int count;
}
