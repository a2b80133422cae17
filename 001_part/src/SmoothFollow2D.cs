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

	/// <summary>
	/// SmoothDamp reads and updates this every call, so it must persist between frames.
	/// </summary>
	private Vector2 velocity;

	public virtual void Start()
	{
		thisTransform = transform;
	}

	public virtual void Update()
	{
		float x;
		float y;
		Vector3 vector33;
		Vector3 vector34;
		// Each axis is damped separately, and z keeps its current value.
		x = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		vector33 = thisTransform.position;
		vector33.x = x;
		thisTransform.position = vector33;

		y = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		vector34 = thisTransform.position;
		vector34.y = y;
		thisTransform.position = vector34;
	}
}
