/*
 * Once POM_script.POWER drops below zero, shows an S button that reloads scene 0 and a Q button
 * that quits.
 */
using System;
using UnityEngine;

[Serializable]
public class quit : MonoBehaviour
{
	public UnityEngine.Transform bird;

	public virtual void OnGUI()
	{
		if (!(POM_script.POWER >= 0))
		{
			if (GUI.Button(new Rect(50, 300, 75, 75), "S"))
			{
				Application.LoadLevel(0);
			}
			if (GUI.Button(new Rect(150, 300, 75, 75), "Q"))
			{
				Application.Quit();
			}
		}
	}
}
