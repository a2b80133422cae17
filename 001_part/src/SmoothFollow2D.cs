/*
 * Eases this object's x and y toward the target's each frame with SmoothDamp, leaving z untouched;
 * target must be assigned.
 */
using System;
using UnityEngine;


[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	public SmoothFollow2D()
	{
		smoothTime = 0.3f;
	}

	public Transform target;

	public float smoothTime;

	private Transform thisTransform;

	private Vector2 velocity;

	public virtual void Start()
	{
		thisTransform = transform;
	}

	public virtual void Update()
	{
		Vector3 position = thisTransform.position;
		// Each axis keeps its own velocity component between frames, which SmoothDamp needs to
		// carry momentum.
		position.x = Mathf.SmoothDamp(position.x, target.position.x, ref velocity.x, smoothTime);
		thisTransform.position = position;

		position = thisTransform.position;
		position.y = Mathf.SmoothDamp(position.y, target.position.y, ref velocity.y, smoothTime);
		thisTransform.position = position;
	}
}
