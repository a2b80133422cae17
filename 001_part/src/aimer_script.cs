/*
 * Eases this object toward the bird each frame; with speed 4 at 60 fps it closes about 6.7% of the
 * gap per frame.
 */
using System;
using UnityEngine;

[Serializable]
public class aimer_script : MonoBehaviour
{
	public float speed;

	public UnityEngine.Transform bird;

	public aimer_script()
	{
		speed = 4f;
	}

	public virtual void Update()
	{
		transform.position = Vector3.Lerp(transform.position, bird.position, Time.deltaTime * speed);
	}
}
