// Stand-in for the game engine (UnityEngine): Transform, a place in a hierarchy of objects.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum Space { World, Self }

	public sealed class Transform : Component {
		public Vector3 localPosition;
		private Quaternion local = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Quaternion localRotation { get { return local; } set { local = value.Normalized(); } }

		/// <summary>Setting the parent keeps the world place, as the engine does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				// localScale is left as it was, so the world scale changes with the new parent's
				// scale; Unity's parent setter keeps the world scale too.
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? local : parentTransform.rotation * local; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value.Normalized(); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return local.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 inParent = localPosition + local * Vector3.Scale(localScale, p);
			return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 inParent = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(local) * (inParent - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

		public void Translate(Vector3 translation, Space relativeTo) {
			position = position + (relativeTo == Space.Self ? TransformDirection(translation) : translation);
		}

		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }

		public void Rotate(Vector3 eulers, Space relativeTo) {
			if (relativeTo == Space.Self) localRotation = local * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition) {
			Vector3 forward = worldPosition - position;
			if (forward.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(forward, Vector3.up);
		}

		/// <summary>Finds a child by name, or a descendant by a path of names such as "a/b".</summary>
		public Transform Find(string path) {
			Transform at = this;
			foreach (string part in path.Split('/')) {
				Transform next = null;
				foreach (Transform child in at.children) {
					if (child.name == part && !child.destroyed) { next = child; break; }
				}
				if (next == null) return null;
				at = next;
			}
			return at;
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
	}
}
