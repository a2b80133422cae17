using UnityEngine;

public class JoyMove : MonoBehaviour {
	/// <summary>
	/// 1 while the bird's poop clip plays, set by poop.
	/// </summary>
	public static int Pooping;
}
