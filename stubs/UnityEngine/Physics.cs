// Stand-in for the game engine (UnityEngine): box colliders, gravity, raycasts and the overlap messages.
// No physical response beyond gravity: bodies pass through each other and are told so.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
		/// <summary>
		/// Center and size sit on every Collider here; in Unity the base Collider has neither, and
		/// BoxCollider holds them.
		/// </summary>
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>The world box around the collider's transformed corners.</summary>
		public Bounds bounds {
			get {
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int i = 0; i < 8; i++) {
					var corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
					Vector3 p = transform.TransformPoint(center + Vector3.Scale(corner, size));
					min = Vector3.Min(min, p);
					max = Vector3.Max(max, p);
				}
				return new Bounds((min + max) / 2, max - min);
			}
		}

		internal bool Live { get { return !destroyed && Engine.InScene(gameObject) && gameObject.activeInHierarchy; } }

		/// <summary>Whether this collider moves: it or an object above it has a Rigidbody or a CharacterController.</summary>
		internal bool Moving {
			get {
				if (this is CharacterController) return true;
				for (Transform t = transform; t != null; t = t.parent) {
					if (t.GetComponent<Rigidbody>()) return true;
				}
				return false;
			}
		}
	}

	public class BoxCollider : Collider {}

	public class CharacterController : Collider {
		/// <summary>Moves along the ground by speed per second.</summary>
		public bool SimpleMove(Vector3 speed) {
			// Drops y, adds no gravity and always returns true; Unity's SimpleMove applies gravity
			// and returns whether the controller is grounded.
			speed.y = 0;
			transform.position = transform.position + speed * Time.deltaTime;
			return true;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
		Vector3 force;

		/// <summary>Pushes the body (of mass 1) by that force over the next physics step.</summary>
		public void AddForce(Vector3 f) { force = force + f; }

		internal void Integrate(float dt) {
			if (useGravity) velocity = velocity + Physics.gravity * dt;
			velocity = velocity + force * dt;
			force = Vector3.zero;
			transform.position = transform.position + velocity * dt;
		}
	}

	public class Collision {
		public GameObject gameObject;
		public Transform transform;
		public Collider collider;
	}

	public struct RaycastHit {
		public Transform transform;
		public Vector3 point;
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = ~(1 << 2);
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		internal static void Clear() { touching.Clear(); }

		static List<Collider> Colliders() {
			var list = new List<Collider>();
			foreach (GameObject go in Engine.Objects()) {
				foreach (Component c in go.components) {
					var col = c as Collider;
					if (col != null && col.Live) list.Add(col);
				}
			}
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		/// <summary>The nearest collider on the layers of the mask that the ray meets within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = default(RaycastHit);
			float best = distance;
			bool found = false;
			foreach (Collider c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t;
				// Tests the world axis-aligned bounds, and an origin inside them hits at distance
				// 0; Unity tests the collider's own shape and does not hit a collider the ray
				// starts inside.
				if (Meets(ray, c.bounds, out t) && t <= best) {
					best = t;
					found = true;
					hitInfo = new RaycastHit { transform = c.transform, collider = c, point = ray.GetPoint(t), distance = t };
				}
			}
			return found;
		}

		static bool Meets(Ray ray, Bounds b, out float t) {
			float near = 0, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			t = 0;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-9f) {
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			t = near;
			return true;
		}

		static bool Overlap(Bounds a, Bounds b) {
			return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y && a.min.z <= b.max.z && a.max.z >= b.min.z;
		}

		/// <summary>Moves the bodies by gravity, then tells each overlapping pair that began, stays or ended.</summary>
		internal static void Simulate() {
			foreach (GameObject go in Engine.Objects()) {
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body && go.activeInHierarchy) body.Integrate(Time.deltaTime);
			}
			List<Collider> all = Colliders();
			Bounds[] box = all.Select(c => c.bounds).ToArray();
			Transform[] root = all.Select(c => c.transform.root).ToArray();
			bool[] moving = all.Select(c => c.Moving).ToArray();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					if (ReferenceEquals(root[i], root[j]) || !(moving[i] || moving[j])) continue;
					if (Overlap(box[i], box[j])) now.Add(Tuple.Create(all[i], all[j]));
				}
			}
			foreach (var pair in now) Tell(pair, touching.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Tell(pair, "Exit");
			touching = now;
		}

		static void Tell(Tuple<Collider, Collider> pair, string when) {
			Collider a = pair.Item1, b = pair.Item2;
			if (a.isTrigger || b.isTrigger) {
				if (a) Engine.SendTo(a.gameObject, "OnTrigger" + when, b);
				if (b) Engine.SendTo(b.gameObject, "OnTrigger" + when, a);
			} else {
				if (a) Engine.SendTo(a.gameObject, "OnCollision" + when, new Collision { gameObject = b.gameObject, transform = b.transform, collider = b });
				if (b) Engine.SendTo(b.gameObject, "OnCollision" + when, new Collision { gameObject = a.gameObject, transform = a.transform, collider = a });
			}
		}
	}
}
