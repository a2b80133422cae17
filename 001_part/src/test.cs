/*
 * On a click, plays the flip1 animation on the whole transform and waits out its length; Main puts
 * that clip on layer 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class test : MonoBehaviour
{
	public UnityEngine.Transform whole;

	public virtual IEnumerator OnMouseDown()
	{
		whole.animation.Play("flip1");
		print("Played 01");
		yield return new WaitForSeconds(whole.animation["flip1"].length);
	}

	public virtual void Main()
	{
		whole.animation["flip1"].layer = 1;
	}
}
