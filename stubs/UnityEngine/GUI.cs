// Stand-in for the game engine (UnityEngine): immediate-mode GUI. A button is pressed by this frame's
// mouse press inside it; every control drawn is recorded for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUISkin : Object {}

	public static class GUI {
		static readonly List<KeyValuePair<Rect, Vector2>> views = new List<KeyValuePair<Rect, Vector2>>();
		static Rect focus = new Rect(-1, -1, 0, 0);

		internal static void BeginFrame() { views.Clear(); }

		/// <summary>The control's place on screen, and whether a scroll view clips it away.</summary>
		static Rect Place(Rect r, out bool shown) {
			shown = true;
			if (views.Count > 0) {
				var inner = views[views.Count - 1];
				r.x += inner.Key.x - inner.Value.x;
				r.y += inner.Key.y - inner.Value.y;
			}
			foreach (var view in views) {
				shown &= r.x < view.Key.xMax && r.xMax > view.Key.x && r.y < view.Key.yMax && r.yMax > view.Key.y;
			}
			return r;
		}

		/// <summary>Whether the mouse is over the rect on screen and the scroll views around it.</summary>
		static bool Over(Rect screen, bool shown) {
			var p = new Vector2(Engine.mousePosition.x, Screen.height - Engine.mousePosition.y);
			foreach (var view in views) {
				if (!view.Key.Contains(p)) return false;
			}
			return shown && screen.Contains(p);
		}

		static bool Pressed(Rect screen, bool shown) { return Engine.mouseDown && Over(screen, shown); }

		static Rect Record(string kind, Rect r, string text, out bool shown) {
			Rect screen = Place(r, out shown);
			if (shown) Engine.drawn.Add(new GuiControl { kind = kind, rect = screen, text = text });
			return screen;
		}

		public static bool Button(Rect position, string text) {
			bool shown;
			Rect screen = Record("Button", position, text, out shown);
			return Pressed(screen, shown);
		}

		public static void Label(Rect position, string text) {
			bool shown;
			Record("Label", position, text, out shown);
		}

		/// <summary>A click gives it the focus; typed text is added to it, and a backspace removes a character.</summary>
		public static string TextField(Rect position, string text) {
			bool shown;
			Rect screen = Place(position, out shown);
			if (Pressed(screen, shown)) focus = screen;
			if (screen.Equals(focus)) {
				foreach (char c in Engine.typed) {
					if (c == '\b') {
						if (text.Length > 0) text = text.Substring(0, text.Length - 1);
					} else text += c;
				}
			}
			Record("TextField", position, text, out shown);
			return text;
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) {
			bool shown;
			Record("Texture", position, image == null ? "" : image.name, out shown);
		}

		/// <summary>Controls up to EndScrollView are placed inside position, moved by the scroll and clipped to it.
		/// The mouse wheel over it scrolls it, within the height of viewRect that position can't show.</summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) {
			bool shown;
			Rect area = Place(position, out shown);
			float wheel = Over(area, shown) ? Engine.scroll : 0;
			scrollPosition.y = Mathf.Clamp(scrollPosition.y + wheel, 0, Mathf.Max(0, viewRect.height - position.height));
			views.Add(new KeyValuePair<Rect, Vector2>(area, scrollPosition));
			return scrollPosition;
		}

		public static void EndScrollView() { views.RemoveAt(views.Count - 1); }
	}
}
