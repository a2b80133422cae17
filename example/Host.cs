// The engine's part for the game: starts a scene, turns typed commands into a player's input, steps
// frames of 1/60 s and reports what the player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {
	public const float FrameTime = 1 / 60f;
	static Touch? held;
	static KeyCode? key;
	static int logShown;

	/// <summary>Starts afresh in that scene, with the random numbers seeded.</summary>
	public static void Start(string scene) {
		Engine.Reset();
		Screen.width = 960;
		Screen.height = 640;
		UnityEngine.Random.InitState(1);
		SaveGameMaster.instance = null;
		Scenes.Register();
		Engine.Load(scene);
		logShown = 0;
		held = null;
		key = null;
	}

	public static void Frame() {
		if (held != null) Engine.touches.Add(held.Value);
		if (key != null) Engine.keys.Add(key.Value);
		Engine.Step(FrameTime);
		Scenes.Animate();
	}

	public static void Wait(float seconds) {
		for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Engine.quit; i--) Frame();
	}

	/// <summary>The object of that name, active ones first; "A/B" is the object B under A.</summary>
	public static GameObject Find(string name) {
		string[] path = name.Split(new[] { '/' }, 2);
		List<GameObject> all = Engine.Objects().Where(go => go.name == path[0]).ToList();
		GameObject found = all.FirstOrDefault(go => go.activeInHierarchy) ?? all.FirstOrDefault();
		if (found == null || path.Length == 1) return found;
		Transform child = found.transform.Find(path[1]);
		return child != null ? child.gameObject : null;
	}

	/// <summary>Where the object is on screen, through the first camera that shows it there unhidden (that
	/// has it on screen, for an object without a collider).</summary>
	public static Vector2 ScreenPoint(string name) {
		GameObject target = Find(name);
		if (target == null) throw new ArgumentException("No object named " + name);
		Collider box = target.GetComponent<Collider>();
		Vector3 at = box ? box.bounds.center : target.transform.position;
		List<Camera> cameras = Engine.Objects().Select(go => go.GetComponent<Camera>()).Where(c => c && c.gameObject.activeInHierarchy).ToList();
		foreach (Camera cam in cameras) {
			Vector3 p = cam.WorldToScreenPoint(at);
			RaycastHit hit;
			if (p.x < 0 || p.x > Screen.width || p.y < 0 || p.y > Screen.height) continue;
			if (!box || Physics.Raycast(cam.ScreenPointToRay(p), out hit) && hit.transform == target.transform) return p;
		}
		return cameras.Count > 0 ? (Vector2)cameras[0].WorldToScreenPoint(at) : new Vector2();
	}

	/// <summary>A touch that begins on the object and ends there on the next frame; the first frame also presses the mouse there.</summary>
	public static void Tap(string name) {
		Vector2 p = ScreenPoint(name);
		Engine.touches.Add(new Touch { position = p, phase = TouchPhase.Began });
		Engine.mousePosition = p;
		Engine.mouseDown = true;
		Frame();
		Engine.touches.Add(new Touch { position = p, phase = TouchPhase.Ended });
		Frame();
	}

	/// <summary>One phase of a touch on the object; a touch that has begun is held on the frames after it until it ends.</summary>
	public static void Touch(string name, TouchPhase phase) {
		Vector2 p = ScreenPoint(name);
		Vector2 from = held != null ? held.Value.position : p;
		held = null;
		Engine.touches.Add(new Touch { position = p, deltaPosition = new Vector2(p.x - from.x, p.y - from.y), phase = phase });
		Engine.mousePosition = p;
		Frame();
		if (phase != TouchPhase.Ended && phase != TouchPhase.Canceled) held = new Touch { position = p, phase = TouchPhase.Stationary };
	}

	/// <summary>A mouse press at a screen point, then a frame to show what it did.</summary>
	public static void Click(float x, float y) {
		Engine.mousePosition = new Vector3(x, y, 0);
		Engine.mouseDown = true;
		Frame();
		Frame();
	}

	/// <summary>The mouse wheel turned over a screen point for one frame.</summary>
	public static void Scroll(float x, float y, float pixels) {
		Engine.mousePosition = new Vector3(x, y, 0);
		Engine.scroll = pixels;
		Frame();
	}

	public static void Type(string text) {
		Engine.typed = text.Replace("\\b", "\b");
		Frame();
	}

	/// <summary>Holds the key down for that time.</summary>
	public static void Key(KeyCode down, float seconds) {
		key = down;
		Wait(seconds);
		key = null;
	}

	public static void Tilt(float x, float y) {
		Engine.acceleration = new Vector3(x, y, 0);
		Frame();
	}

	public static string Show(string name) {
		GameObject go = Find(name);
		if (go == null) return name + ": none";
		string text = name + ": at " + go.transform.position + " rotation " + go.transform.eulerAngles + " scale " + go.transform.localScale + " active " + go.activeInHierarchy;
		Renderer r = go.GetComponent<Renderer>();
		if (r && r.sharedMaterial != null) {
			text += " material " + r.sharedMaterial.name + " texture " + (r.sharedMaterial.mainTexture ? r.sharedMaterial.mainTexture.name : "none") + " colour " + r.sharedMaterial.color;
			if (!r.enabled) text += " hidden";
		}
		GUITexture g = go.GetComponent<GUITexture>();
		if (g && g.texture) text += " texture " + g.texture.name;
		GUIText gt = go.GetComponent<GUIText>();
		if (gt) text += " text colour " + gt.material.color;
		AudioSource sound = go.GetComponent<AudioSource>();
		if (sound) text += " sound " + (sound.isPlaying ? "playing" : "stopped");
		Animation a = go.GetComponent<Animation>();
		if (a && a.isPlaying) text += " playing " + string.Join(",", a.Playing);
		return text;
	}

	/// <summary>The level, the score, the timer, the ad banner while it shows, the fog while it is on, the sound
	/// while it is paused, the texts on screen, the GUI drawn (with the point to click) and the new log lines.</summary>
	public static string Report() {
		var lines = new List<string>();
		GameObject timer = Find("Timer_time");
		string line = "level " + Application.loadedLevelName + " | score " + Score.score + (timer != null ? " | timer " + timer.GetComponent<TextMesh>().text : "");
		if (AdMobAndroid.bannerCreated && !AdMobAndroid.bannerHidden) line += " | ad banner at " + AdMobAndroid.bannerX.ToString(CultureInfo.InvariantCulture) + " " + AdMobAndroid.bannerY.ToString(CultureInfo.InvariantCulture);
		if (RenderSettings.fog) line += " | fog " + RenderSettings.fogColor;
		if (AudioListener.pause) line += " | sound paused at volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture);
		lines.Add(line);
		var texts = new List<string>();
		foreach (GameObject go in Engine.Objects().Where(go => go.activeInHierarchy && go != timer)) {
			TextMesh mesh = go.GetComponent<TextMesh>();
			if (mesh && mesh.text != "") texts.Add(go.name + " \"" + mesh.text + "\"");
			GUIText gt = go.GetComponent<GUIText>();
			if (gt && gt.text != "") texts.Add(go.name + " \"" + gt.text + "\"");
		}
		foreach (GuiControl c in Engine.drawn) {
			float x = c.rect.x + c.rect.width / 2, y = Screen.height - (c.rect.y + c.rect.height / 2);
			texts.Add(c.kind + " \"" + c.text + "\" at " + x.ToString(CultureInfo.InvariantCulture) + " " + y.ToString(CultureInfo.InvariantCulture));
		}
		if (texts.Count > 0) lines.Add("on screen: " + string.Join("; ", texts));
		for (int i = logShown; i < Engine.log.Count; ) {
			int same = 1;
			while (i + same < Engine.log.Count && Engine.log[i + same] == Engine.log[i]) same++;
			lines.Add("log: " + Engine.log[i] + (same > 1 ? " (x" + same + ")" : ""));
			i += same;
		}
		logShown = Engine.log.Count;
		return string.Join(Environment.NewLine, lines);
	}

	/// <summary>Runs one command line; false once the program is to end.</summary>
	public static bool Run(string line) {
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1] : "";
		string[] args = rest.Split(' ');
		CultureInfo inv = CultureInfo.InvariantCulture;
		switch (words[0]) {
			case "tap": Tap(rest); break;
			case "touch": Touch(string.Join(" ", args.Take(args.Length - 1)), (TouchPhase)Enum.Parse(typeof(TouchPhase), args.Last(), true)); break;
			case "click": Click(float.Parse(args[0], inv), float.Parse(args[1], inv)); break;
			case "scroll": Scroll(float.Parse(args[0], inv), float.Parse(args[1], inv), float.Parse(args[2], inv)); break;
			case "type": Type(rest); break;
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), args[0], true), float.Parse(args[1], inv)); break;
			case "tilt": Tilt(float.Parse(args[0], inv), float.Parse(args[1], inv)); break;
			case "wait": Wait(float.Parse(args[0], inv)); break;
			case "show": Console.WriteLine(Show(rest)); return true;
			case "quit": Application.Quit(); return false;
			case "": return true;
			default: Console.WriteLine("commands: tap NAME, touch NAME PHASE, click X Y, scroll X Y PIXELS, type TEXT, key NAME SECONDS, tilt X Y, wait SECONDS, show NAME, quit"); return true;
		}
		Console.WriteLine(Report());
		return !Engine.quit;
	}
}
