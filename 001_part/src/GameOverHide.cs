/*
 * Holds a static ap flag that the game-over code sets to 1.
 */
using UnityEngine;

public class GameOverHide : MonoBehaviour {
	public static int ap = 0;
}
