/*
 * Pins the bird to a horizontal track each frame: it clears its rotation, fixes y and z, and
 * clamps x between -3.5 and 1.5.
 */
using System;
using UnityEngine;

[Serializable]
public class bird_move : MonoBehaviour
{
	public virtual void Update()
	{
		Quaternion rotation;
		Vector3 position;
		rotation = transform.rotation;
		// Zeroing the quaternion's x, y and z components, not Euler angles, leaves only w, which
		// for a nonzero w is the identity rotation.
		rotation.y = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		position = transform.position;
		position.y = 1.353348f;
		transform.position = position;
		position = transform.position;
		position.z = -0.0315223f;
		transform.position = position;
		// A NaN x also fails this comparison and is set to -3.5.
		if (!(transform.position.x >= -3.5f))
		{
			position = transform.position;
			position.x = -3.5f;
			transform.position = position;
		}
		if (!(transform.position.x <= 1.5f))
		{
			position = transform.position;
			position.x = 1.5f;
			transform.position = position;
		}
	}
}
