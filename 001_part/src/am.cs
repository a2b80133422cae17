/*
 * On a mouse click on this object, plays the flip2 animation on the whole transform.
 */
using System;
using UnityEngine;

[Serializable]
public class am : MonoBehaviour
{
	public UnityEngine.Transform whole;

	public virtual void OnMouseDown()
	{
		whole.animation.Play("flip2");
		print("Played 01");
	}
}
