/*
 * Slides this object sideways, opposite to the first touch's drag, on each physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class aj : MonoBehaviour
{
	public float speed;

	public aj()
	{
		speed = 0.1f;
	}

	public virtual void FixedUpdate()
	{
		Vector2 deltaPosition;
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				deltaPosition = Input.GetTouch(0).deltaPosition;
				// With speed 0.1, a 50-pixel rightward drag moves it 0.2 units left.
				transform.Translate(-deltaPosition.x * speed / 25, 0, 0);
			}
		}
	}
}
