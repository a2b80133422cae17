/*
 * Draws a button texture near the lower right of the screen. It swaps to the pressed image when
 * the first touch begins over it, and back to the released image when that touch ends. Start sizes
 * the rect from the screen, Update picks the texture and OnGUI draws it.
 */
using System;
using UnityEngine;

[Serializable]
public class TestGUI : MonoBehaviour
{
	public GUISkin customSkin;

	public Texture2D PoopGUI;

	public Texture2D PoopGUI_Down;

	public Texture2D PoopGUI_Up;

	public Rect PoopRect;

	public virtual void Start()
	{
		float width;
		float height;
		// Width is about 18% of the screen: for 1000 pixels, 1000 / 6.66 * 1.2 ≈ 180.
		width = Screen.width / 6.66f * 1.2f;
		height = Screen.height / 3.75f * 1.2f;
		// The rect is placed at 5/6 of the screen width and 2/3 of its height.
		PoopRect = new Rect(Screen.width / 1.2f, Screen.height / 1.5f, width, height);
	}

	public virtual void Update()
	{
		print(PoopRect);
		// The rect counts y from the top, as GUI does; the mouse counts it from the bottom.
		if (PoopRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
		{
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				PoopGUI = PoopGUI_Down;
			}
		}
		// Release is checked wherever the touch ends, not only over the rect.
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			PoopGUI = PoopGUI_Up;
		}
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(PoopRect, PoopGUI, ScaleMode.ScaleToFit, true, 1f);
	}
}
