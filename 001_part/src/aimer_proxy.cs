using System;
using UnityEngine;

[Serializable]
public class aimer_proxy : MonoBehaviour
{
	public UnityEngine.Transform bird;

	/// <summary>
	/// Copies only the bird's x, keeping this object's own y and z.
	/// </summary>
	public virtual void Update()
	{
		float x;
		Vector3 vector;
		x = bird.position.x;
		vector = transform.position;
		vector.x = x;
		transform.position = vector;
	}
}
