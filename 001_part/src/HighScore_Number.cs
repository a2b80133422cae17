using UnityEngine;

public class HighScore_Number : MonoBehaviour {
	/// <summary>
	/// The best Score.score so far; static so it outlives a reload.
	/// </summary>
	public static int HighScore;

	/// <summary>
	/// Keeps the best score and shows it on this object's text.
	/// </summary>
	public void Update () {
		if (Score.score > HighScore) {
			HighScore = Score.score;
		}
		GetComponent<TextMesh>().text = "" + HighScore;
	}
}
