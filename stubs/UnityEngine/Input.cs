// Stand-in for the game engine (UnityEngine): input, as the host set it for this frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

	public struct Touch {
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input {
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch[] touches { get { return Engine.touches.ToArray(); } }

		/// <summary>Throws when there is no touch at that index.</summary>
		public static Touch GetTouch(int index) { return Engine.touches[index]; }

		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }

		public static float GetAxis(string axisName) {
			float value;
			return Engine.axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static Vector3 acceleration { get { return Engine.acceleration; } }
	}
}
