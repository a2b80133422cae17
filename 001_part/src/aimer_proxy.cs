/*
 * Each frame, copies the bird's x position onto this object and keeps its own y and z.
 */
using System;
using UnityEngine;

[Serializable]
public class aimer_proxy : MonoBehaviour
{
	public UnityEngine.Transform bird;

	public virtual void Update()
	{
		Vector3 position = transform.position;
		position.x = bird.position.x;
		transform.position = position;
	}
}
