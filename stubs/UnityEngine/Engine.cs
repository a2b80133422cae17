// Stand-in for the game engine (UnityEngine): the frame loop, coroutines, messages and scenes.
// The host (example/ and the tests) registers scene builders, sets input and calls Step once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Component> awakeQueue = new List<Component>();
		static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static string pendingLevel;
		static bool building;
		internal static int frame;

		/// <summary>What the scripts logged (Debug.Log, print, and exceptions in their messages).</summary>
		public static readonly List<string> log = new List<string>();
		/// <summary>Each GUI control drawn in the last frame.</summary>
		public static readonly List<GuiControl> drawn = new List<GuiControl>();
		/// <summary>Input for the next frame: touches, a mouse press, the mouse wheel's turn in pixels (down the
		/// page for more than 0), keys held, axes and typed text.</summary>
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool mouseDown;
		public static float scroll;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static string typed = "";
		public static bool quit;

		public static void AddLevel(string name, Action builder) { levels.Add(new KeyValuePair<string, Action>(name, builder)); }

		public static IEnumerable<string> LevelNames { get { return levels.Select(l => l.Key); } }

		/// <summary>Forgets every scene, object and input, for a fresh start.</summary>
		public static void Reset() {
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); awakeQueue.Clear(); levels.Clear();
			log.Clear(); drawn.Clear(); touches.Clear(); keys.Clear(); axes.Clear(); Physics.Clear();
			mouseDown = false; scroll = 0; mousePosition = Vector3.zero; acceleration = Vector3.zero; typed = "";
			quit = false; pendingLevel = null; frame = 0;
			Time.Reset();
			Application.loadedLevelName = "";
			Application.isPlaying = true;
		}

		/// <summary>Destroys the scene and runs the builder registered under that name.</summary>
		public static void Load(string name) {
			int index = levels.FindIndex(l => l.Key == name);
			if (index < 0) {
				log.Add("Level '" + name + "' is not registered");
				return;
			}
			foreach (GameObject go in objects.ToList()) MarkDestroyed(go);
			objects.Clear(); coroutines.Clear(); destroyQueue.Clear(); Physics.Clear();
			Application.loadedLevelName = name;
			Application.loadedLevel = index;
			// No scene brings fog of its own.
			RenderSettings.fog = false;
			Time.timeSinceLevelLoad = 0;
			building = true;
			try { levels[index].Value(); } finally { building = false; }
			var queued = awakeQueue.ToList();
			awakeQueue.Clear();
			foreach (Component c in queued) Awake(c);
		}

		internal static void RequestLoad(string name) { pendingLevel = name; }

		/// <summary>Keeps a GameObject out of the scene, as a prefab for Instantiate.</summary>
		public static GameObject Prefab(GameObject go) {
			go.prefab = true;
			return go;
		}

		internal static bool InScene(GameObject go) { return !go.destroyed && !go.transform.root.gameObject.prefab; }

		/// <summary>The scene's objects (prefabs and destroyed ones left out), a copy safe to loop over while they change.</summary>
		public static List<GameObject> Objects() { return objects.Where(InScene).ToList(); }

		internal static void Awake(Component c) {
			if (building) awakeQueue.Add(c);
			else if (c is MonoBehaviour && InScene(c.gameObject) && c.gameObject.activeInHierarchy) Send(c, "Awake");
		}

		static List<MonoBehaviour> Behaviours() {
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in Objects()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToList()) {
					var b = c as MonoBehaviour;
					if (b != null && b.enabled) list.Add(b);
				}
			}
			return list;
		}

		static void SendAll(string message) {
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
			}
		}

		/// <summary>Sends a message to the behaviours of one object.</summary>
		internal static void SendTo(GameObject go, string message, object argument) {
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToList()) {
				var b = c as MonoBehaviour;
				if (b != null && b.enabled) Send(b, message, argument);
			}
		}

		/// <summary>Calls the method of that name, public or private, of any return type; one that
		/// gives an IEnumerator runs as a coroutine. An exception is logged and the frame goes on.</summary>
		internal static void Send(Component target, string message, object argument = null) {
			Type type = target.GetType();
			var key = Tuple.Create(type, message);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
				}
				methods[key] = method;
			}
			if (method == null) return;
			try {
				object result = method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
				if (result is IEnumerator) ((MonoBehaviour)target).StartCoroutine_Auto((IEnumerator)result);
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException ?? e;
				log.Add(inner.GetType().Name + ": " + inner.Message + " (" + type.Name + "." + message + ")");
			}
		}

		internal static void Resume(Coroutine co) {
			try {
				if (!co.routine.MoveNext()) {
					coroutines.Remove(co);
					return;
				}
			} catch (Exception e) {
				coroutines.Remove(co);
				log.Add(e.GetType().Name + ": " + e.Message + " (" + co.owner.GetType().Name + " coroutine)");
				return;
			}
			var wait = co.routine.Current as WaitForSeconds;
			co.resumeAt = wait != null ? Time.time + wait.seconds : double.MinValue;
			co.startFrame = frame;
		}

		/// <summary>Start goes to each behaviour before its first update.</summary>
		static void StartNew() {
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.started && !b.destroyed) {
					b.started = true;
					Send(b, "Start");
				}
			}
		}

		/// <summary>Runs one frame of dt seconds (scaled by Time.timeScale), then clears that frame's input.</summary>
		public static void Step(float dt) {
			frame++;
			Time.Advance(dt);
			StartNew();
			SendAll("FixedUpdate");
			Physics.Simulate();
			if (mouseDown && Camera.main) {
				RaycastHit hit;
				if (Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out hit)) SendTo(hit.transform.gameObject, "OnMouseDown", null);
			}
			StartNew();
			SendAll("Update");
			foreach (Coroutine co in coroutines.ToList()) {
				if (!coroutines.Contains(co)) continue;
				if (!co.owner || !InScene(co.owner.gameObject) || !co.owner.gameObject.activeInHierarchy) {
					coroutines.Remove(co);
					continue;
				}
				if (co.startFrame < frame && Time.time >= co.resumeAt) Resume(co);
			}
			foreach (GameObject go in Objects()) {
				Animation a = go.GetComponent<Animation>();
				if (a && go.activeInHierarchy) a.Advance(Time.deltaTime);
			}
			SendAll("LateUpdate");
			drawn.Clear();
			GUI.BeginFrame();
			SendAll("OnGUI");
			foreach (Object o in destroyQueue.ToList()) Remove(o);
			destroyQueue.Clear();
			touches.Clear(); keys.Clear(); axes.Clear();
			mouseDown = false;
			scroll = 0;
			typed = "";
			if (pendingLevel != null) {
				string name = pendingLevel;
				pendingLevel = null;
				Load(name);
			}
		}

		static void Remove(Object o) {
			var go = o as GameObject;
			if (go != null) {
				MarkDestroyed(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				return;
			}
			var c = o as Component;
			if (c != null && !(c is Transform)) {
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		static void MarkDestroyed(GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		/// <summary>Sends OnApplicationQuit to every behaviour.</summary>
		internal static void Quit() {
			SendAll("OnApplicationQuit");
			quit = true;
			Application.isPlaying = false;
		}
	}

	/// <summary>A GUI control drawn in a frame, with its place on screen (y from the top).</summary>
	public struct GuiControl {
		public string kind;
		public Rect rect;
		public string text;
	}

	public static class Debug {
		public static void Log(object message) { Engine.log.Add(message == null ? "Null" : message.ToString()); }
	}

	public static class Time {
		static double now, sinceLoad;
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)sinceLoad; } internal set { sinceLoad = value; } }

		internal static void Advance(float dt) {
			deltaTime = dt * timeScale;
			now += deltaTime;
			sinceLoad += deltaTime;
		}

		internal static void Reset() { now = 0; sinceLoad = 0; deltaTime = 0; timeScale = 1; }
	}

	public static class Application {
		public static string loadedLevelName = "";
		public static int loadedLevel;
		public static bool isPlaying;

		/// <summary>Switches to the scene registered under that name at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		public static void LoadLevel(int index) { Engine.RequestLoad(Engine.LevelNames.ElementAt(index)); }

		public static void Quit() { Engine.Quit(); }
	}
}
