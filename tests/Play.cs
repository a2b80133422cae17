using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene of the game as the program does, with the saves in a fresh folder.</summary>
public abstract class Play : IDisposable {
	readonly string folder = Path.Combine(Path.GetTempPath(), "saves-" + Guid.NewGuid().ToString("N"));

	protected Play() { SaveGameMaster.folder = folder; }

	public void Dispose() {
		if (Directory.Exists(folder)) Directory.Delete(folder, true);
	}

	protected static void Start(string scene) {
		Host.Start(scene);
		Host.Frame();
	}

	protected static GameObject Find(string name) { return Host.Find(name); }

	protected static T Get<T>(string name) where T : Component { return Host.Find(name).GetComponent<T>(); }

	protected static string Texture(string name) { return Get<Renderer>(name).sharedMaterial.mainTexture.name; }

	protected static int Timer { get { return Get<Timer3d>("Timer_time").TimerTime; } }

	/// <summary>Runs frames until the condition holds, for at most that many seconds.</summary>
	protected static bool Until(Func<bool> condition, float seconds) {
		for (int i = 0; i < seconds * 60; i++) {
			if (condition()) return true;
			Host.Frame();
		}
		return condition();
	}

	/// <summary>Clicks the middle of the GUI control drawn with that text.</summary>
	protected static void ClickOn(string text, int index = 0) {
		GuiControl control = Engine.drawn.Where(c => c.text.StartsWith(text)).ElementAt(index);
		Host.Click(control.rect.x + control.rect.width / 2, Screen.height - (control.rect.y + control.rect.height / 2));
	}

	protected static bool Drawn(string text) { return Engine.drawn.Any(c => c.text.StartsWith(text)); }

	protected static GameObject[] Named(string prefix) { return Engine.Objects().Where(go => go.name.StartsWith(prefix)).ToArray(); }

	protected static float X(string name) { return Find(name).transform.position.x; }
}
