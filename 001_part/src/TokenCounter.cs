/*
 * Holds one static token count, shared by all instances, that starts at 15.
 */
using System;
using UnityEngine;

[Serializable]
public class TokenCounter : MonoBehaviour
{
	public static int TokenCount = 15;

	public virtual void Update()
	{
	}
}
