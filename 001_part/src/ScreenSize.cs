/*
 * Each frame, shows the current screen width in pixels as this object's GUI text.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenSize : MonoBehaviour
{
	public virtual void Update()
	{
		guiText.text = string.Empty + Screen.width;
	}
}
