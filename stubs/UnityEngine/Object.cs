// Stand-in for the game engine (UnityEngine): objects, components, Instantiate and Destroy.
// Written for the scripts of this project; no rendering, only the state that they read back.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		private string objectName = "";
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Copies the original's whole GameObject with its children and components; references into
		/// that hierarchy point at the copy.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original is GameObject ? (GameObject)(Object)original : ((Component)(Object)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyHierarchy(source, null, map);
			foreach (var pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map) {
				if (pair.Value is Component && !(pair.Value is Transform)) {
					((Component)pair.Value).Cloned();
					Engine.Awake((Component)pair.Value);
				}
			}
			return (T)map[original];
		}

		private static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<object, object> map) {
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				var added = (Component)Activator.CreateInstance(c.GetType(), true);
				added.gameObject = copy;
				copy.components.Add(added);
				map[c] = added;
			}
			foreach (Transform child in source.transform.children) CopyHierarchy(child.gameObject, copy.transform, map);
			return copy;
		}

		private static void CopyFields(object from, object to, Dictionary<object, object> map) {
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Copies every field not marked NonSerialized, private ones included; Unity's
					// Instantiate copies only serialized fields, so a private field without
					// SerializeField comes out at its initial value there but keeps the original's
					// value here.
					if (f.IsNotSerialized) continue;
					object value = f.GetValue(from);
					object mapped;
					if (value != null && map.TryGetValue(value, out mapped)) value = mapped;
					f.SetValue(to, value);
				}
			}
		}

		public static void Destroy(Object o) {
			if (o) Engine.destroyQueue.Add(o);
		}

		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in Engine.Objects()) {
				if (!go.activeInHierarchy) continue;
				Component c = go.GetComponent(type);
				if (c) return c;
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool active { get { return activeSelf; } set { activeSelf = value; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Matches the whole name only; Unity's GameObject.Find also takes a path such as "a/b" and
		/// walks the hierarchy by it.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.Objects()) {
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public Component GetComponent(string type) {
			foreach (Component c in components) {
				if (c.GetType().Name == type) return c;
			}
			return null;
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!GetComponent(r.type)) AddComponent(r.type);
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.Awake(c);
			return c;
		}
	}

	/// <summary>
	/// Takes a single type; Unity's RequireComponent also has constructors for two and three types.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>Called on a copy made by Instantiate once its fields are copied.</summary>
		internal virtual void Cloned() {}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class YieldInstruction {}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal string methodName;
		internal double resumeAt;
		internal int startFrame;
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool started;
		public bool useGUILayout = true;

		public Coroutine StartCoroutine_Auto(System.Collections.IEnumerator routine) {
			var co = new Coroutine { owner = this, routine = routine, startFrame = Engine.frame };
			Engine.coroutines.Add(co);
			Engine.Resume(co);
			return co;
		}

		/// <summary>Runs the method of that name as a coroutine that StopCoroutine(string) can stop.</summary>
		public Coroutine StartCoroutine(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Coroutine co = StartCoroutine_Auto((System.Collections.IEnumerator)method.Invoke(this, null));
			co.methodName = methodName;
			return co;
		}

		/// <summary>Stops the coroutines that StartCoroutine(string) started by that name; those started with
		/// StartCoroutine_Auto go on.</summary>
		public void StopCoroutine(string methodName) {
			Engine.coroutines.RemoveAll(co => ReferenceEquals(co.owner, this) && co.methodName == methodName);
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
