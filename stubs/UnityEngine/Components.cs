// Stand-in for the game engine (UnityEngine): what a renderer, a sound or an animation would show,
// kept as state that the host can read back. Art is a blank named placeholder.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object {}

	/// <summary>A blank placeholder; only its name tells it apart.</summary>
	public class Texture2D : Texture {
		public Texture2D(int width, int height) {}
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
		public Material() {}
		public Material(Material source) {
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		[NonSerialized] bool ownMaterial;

		/// <summary>This renderer's own material, copied from the shared one on first use.</summary>
		public Material material {
			get {
				if (!ownMaterial) {
					sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set {
				sharedMaterial = value;
				ownMaterial = true;
			}
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class GUIText : Behaviour {
		public string text = "";
		Material own;
		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
	}

	public class GUITexture : Behaviour {
		public Texture texture;
	}

	public class ParticleEmitter : Component {
		public int emitted;
		public void Emit() { emitted++; }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener {
		public static bool pause;
		public static float volume = 1;
	}

	public static class RenderSettings {
		public static bool fog;
		public static Color fogColor;
	}

	public class AnimationState {
		public string name;
		public float length;
		public int layer;
		public float time;
		public bool enabled;
	}

	/// <summary>Clips are placeholders with a name and a length; a clip plays until its length has passed.</summary>
	public class Animation : Behaviour {
		List<AnimationState> states = new List<AnimationState>();

		/// <summary>The host's call: adds a clip of that length.</summary>
		public AnimationState AddClip(string name, float length) {
			var state = new AnimationState { name = name, length = length };
			states.Add(state);
			return state;
		}

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }

		public bool isPlaying { get { return states.Any(s => s.enabled); } }

		/// <summary>The host's call: the names of the clips playing.</summary>
		public IEnumerable<string> Playing { get { return states.Where(s => s.enabled).Select(s => s.name); } }

		public bool IsPlaying(string name) {
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		/// <summary>Starts the clip and stops the others; a clip already playing goes on.</summary>
		public bool Play(string name) {
			AnimationState clip = Start(name);
			if (clip == null) return false;
			foreach (AnimationState s in states) {
				if (s != clip) s.enabled = false;
			}
			return true;
		}

		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }

		/// <summary>Starts the clip beside the others.</summary>
		public void Blend(string name, float targetWeight, float fadeLength) { Start(name); }

		public void Stop() {
			foreach (AnimationState s in states) s.enabled = false;
		}

		AnimationState Start(string name) {
			AnimationState clip = this[name];
			if (clip == null) {
				Debug.Log("The animation state " + name + " could not be played because it couldn't be found!");
				return null;
			}
			if (!clip.enabled) {
				clip.enabled = true;
				clip.time = 0;
			}
			return clip;
		}

		internal void Advance(float dt) {
			foreach (AnimationState s in states) {
				if (!s.enabled) continue;
				s.time += dt;
				if (s.time >= s.length) s.enabled = false;
			}
		}

		internal override void Cloned() {
			states = states.Select(s => new AnimationState { name = s.name, length = s.length, layer = s.layer }).ToList();
		}
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	/// <summary>An orthographic camera looking along its forward axis.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (GameObject go in Engine.Objects()) {
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>()) return go.GetComponent<Camera>();
				}
				return null;
			}
		}

		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p) {
			float right = (p.x / Screen.width - 0.5f) * 2 * orthographicSize * Aspect;
			float up = (p.y / Screen.height - 0.5f) * 2 * orthographicSize;
			Vector3 origin = transform.position + transform.TransformDirection(new Vector3(right, up, 0));
			return new Ray(origin, transform.TransformDirection(Vector3.forward));
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((local.x / (2 * orthographicSize * Aspect) + 0.5f) * Screen.width,
				(local.y / (2 * orthographicSize) + 0.5f) * Screen.height, local.z);
		}

		public float GetScreenWidth() { return Screen.width; }
		public float GetScreenHeight() { return Screen.height; }
	}
}
