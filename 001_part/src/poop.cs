/*
 * Acts as an on-screen touch button. A touch that begins on a ray hit at this object's position
 * shows the pressed texture and starts the pooping coroutine, and any touch that ends restores the
 * released texture. The coroutine sets the JoyMove.Pooping and Bird_Anima.count flags for the
 * length of the poop animation. It spawns cm only if fireRate has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class poop : MonoBehaviour
{
	public UnityEngine.Transform cm;

	public UnityEngine.Transform spawn;

	public UnityEngine.Transform bird;

	public UnityEngine.Transform startpoop;

	public float GUIwidth;

	public float GUIheight;

	public UnityEngine.Texture DownTexture;

	public UnityEngine.Texture UpTexture;

	public UnityEngine.Transform ThisButton;

	public UnityEngine.Transform HitPoint;

	public Camera Camera;

	public int ButtonDown;

	private float nextFire;

	public float fireRate;

	public poop()
	{
		fireRate = 1f;
	}

	public virtual IEnumerator pooping()
	{
		bird.animation.Play("poop");
		JoyMove.Pooping = 1;
		Bird_Anima.count = 1;
		// With fireRate 1, a press at time 3.2 spawns and sets nextFire to 4.2; a press at 4.0
		// animates but spawns nothing.
		if (!(Time.time <= nextFire))
		{
			nextFire = Time.time + fireRate;
			UnityEngine.Object.Instantiate(cm, spawn.transform.position, spawn.transform.rotation);
		}
		yield return new WaitForSeconds(bird.animation["poop"].length);
		Bird_Anima.count = 0;
		JoyMove.Pooping = 0;
	}

	public virtual void Start()
	{
	}

	public virtual bool Update()
	{
		int iMax = Input.touchCount;
		for (int i = 0; i < iMax; i++)
		{
			Touch touch = Input.GetTouch(i);
			Ray ray = Camera.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y));
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit))
			{
				// The hit is matched by position, not identity, so any hit transform at the same
				// position counts.
				if (Input.GetTouch(i).phase == TouchPhase.Began && raycastHit.transform.position == transform.position)
				{
					// While a poop(Clone) object exists no press starts, and returning here skips
					// the remaining touches this frame.
					if (UnityEngine.GameObject.Find("poop(Clone)"))
					{
						return false;
					}
					renderer.material.mainTexture = DownTexture;
					StartCoroutine_Auto(pooping());
				}
			}
			if (Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				renderer.material.mainTexture = UpTexture;
			}
		}
		return false;
	}
}
