/*
 * Pushes the rigidbody with force from the device's tilt each frame. LateUpdate then turns the
 * model by the distance travelled so it appears to roll, and arrow keys add a small extra spin.
 */
using System;
using UnityEngine;


[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour
{
	public RollABall()
	{
		tilt = Vector3.zero;
	}

	public Vector3 tilt;
	public float speed;
	private float circ;
	private Vector3 previousPosition;

	public virtual void Start()
	{
		// Circumference, with the collider's x half-extent taken as the radius.
		circ = 2 * Mathf.PI * collider.bounds.extents.x;
		previousPosition = transform.position;
	}

	public virtual void Update()
	{
		tilt.x = -Input.acceleration.y;
		tilt.z = Input.acceleration.x;
		rigidbody.AddForce(tilt * speed * Time.deltaTime);
	}

	public virtual void LateUpdate()
	{
		Vector3 delta;
		float spin;
		delta = transform.position - previousPosition;
		// Example: radius 0.5 gives circ about 3.14, and moving 1.57 along x rotates by
		// (0,0,-180), half a turn.
		transform.Rotate((new Vector3(delta.z, 0, -delta.x) / circ * 360), Space.World);
		spin = 0.98f;
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			transform.Rotate(new Vector3(0f, 0f, spin));
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			transform.Rotate(new Vector3(0f, 0f, -spin));
		}
		if (Input.GetKey(KeyCode.UpArrow))
		{
			transform.Rotate(new Vector3(0f, 0f, spin));
		}
		if (Input.GetKey(KeyCode.DownArrow))
		{
			transform.Rotate(new Vector3(0f, 0f, -spin));
		}
		previousPosition = transform.position;
	}
}
