/*
 * Trails the bird each frame; at 60 fps, Time.deltaTime * 10 closes about 17% of the gap.
 */
using System;
using UnityEngine;

[Serializable]
public class birdRef : MonoBehaviour
{
	public UnityEngine.Transform bird;

	public virtual void Update()
	{
		transform.position = Vector3.Lerp(transform.position, bird.position, Time.deltaTime * 10);
	}
}
