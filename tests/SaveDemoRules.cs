/*
 * Tests the save demo's branches and error paths. These include name checks for a new profile,
 * resume lists that show only profiles with saves, scrolling, deleting saves and profiles, the
 * 20-slot cap, running without the SaveGameMaster object, and the FPS colour thresholds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the save demo's jobs rest on.</summary>
public class SaveDemoRules : Play {
	/// <summary>
	/// The scene is started first so that SaveGameMaster.instance exists. Each slot is then saved
	/// under a name of the form "profile's save #slot".
	/// </summary>
	static void SaveIn(string scene, string profile, params int[] slots) {
		Start(scene);
		foreach (int slot in slots) SaveGameMaster.instance.Save(profile, slot, profile + "'s save #" + slot);
	}

	[Fact]
	public void NewProfileOffersOkOnlyForAFreeNonEmptyName() {
		SaveGameMaster.CreateProfile("Anna");
		Start("menu");
		ClickOn("New Game");
		ClickOn("New Profile");
		ClickOn("Player");
		// OK stays hidden while the name matches an existing profile, and also after four
		// backspaces empty it.
		Host.Type("\b\b\b\b\b\bAnna");
		Assert.False(Drawn("OK"));
		Host.Type("\b\b\b\b");
		Assert.False(Drawn("OK"));
		Host.Type("Bo");
		Assert.True(Drawn("OK"));
	}

	[Fact]
	public void ResumeListsTheSavesAndLoadsTheOnePicked() {
		SaveIn("pego", "Anna", 1, 2);
		SaveGameMaster.CreateProfile("Bob");
		Start("menu");
		ClickOn("Resume Game");
		// Resume lists only profiles that have saves, so Bob is hidden, and it offers no New
		// Profile button.
		Assert.False(Drawn("Bob"));
		Assert.False(Drawn("New Profile"));
		ClickOn("Anna");
		Assert.True(Drawn("Anna's save #1 - "));
		ClickOn("Anna's save #2");
		Assert.Equal("pego", Application.loadedLevelName);
		Assert.Equal("Anna", SaveGameMaster.GetActiveProfile());
	}

	[Fact]
	public void TheWheelScrollsTheSaveListToSavesBelowItsArea() {
		// Saves 0 through 20 fill more rows than the list's area shows, so #20 appears only after
		// scrolling.
		SaveIn("pego", "Anna", Enumerable.Range(0, 21).ToArray());
		Start("menu");
		ClickOn("Resume Game");
		ClickOn("Anna");
		Assert.False(Drawn("Anna's save #20"));
		Host.Scroll(480, 300, 1000);
		Assert.True(Drawn("Anna's save #20"));
		// The last X removes save 20.
		ClickOn("X", Engine.drawn.Count(c => c.text == "X") - 1);
		Assert.False(SaveGameMaster.SaveGameExists("Anna", 20));
		ClickOn("Anna's save #19");
		Assert.Equal("pego", Application.loadedLevelName);
	}

	[Fact]
	public void DeletingTheLastSaveGoesBackAndHidesResume() {
		SaveIn("pego", "Anna", 1, 2);
		Start("menu");
		ClickOn("Resume Game");
		ClickOn("Anna");
		// The second X removes slot 2. Deleting slot 1 next leaves no saves, returns to the menu
		// and hides Resume.
		ClickOn("X", 1);
		Assert.Equal(new[] { 1 }, SaveGameMaster.GetSaveGames("Anna", 20).Select(s => s.saveNum));
		ClickOn("X");
		Assert.Empty(SaveGameMaster.GetSaveGames("Anna", 20));
		Assert.True(Drawn("New Game"));
		Assert.False(Drawn("Resume Game"));
	}

	[Fact]
	public void DeletingAProfileTakesItsSavesAndTheLastOneEndsResuming() {
		SaveIn("pego", "Anna", 0, 20);
		Start("menu");
		ClickOn("New Game");
		// Deleting a profile also deletes its saves, including slot 20.
		ClickOn("X");
		Assert.Empty(SaveGameMaster.GetProfiles());
		Assert.False(SaveGameMaster.SaveGameExists("Anna", 20));
		SaveIn("pego", "Bob", 1);
		Start("menu");
		ClickOn("Resume Game");
		ClickOn("X");
		Assert.Empty(SaveGameMaster.GetProfiles());
		Assert.False(Drawn("Resume Game"));
	}

	[Fact]
	public void QuittingAfterPickingAProfileSavesItIntoSlotZero() {
		SaveGameMaster.CreateProfile("Anna");
		Start("menu");
		ClickOn("New Game");
		ClickOn("Anna");
		// Quitting after picking a profile writes slot 0.
		Application.Quit();
		Assert.True(SaveGameMaster.SaveGameExists("Anna", 0));
	}

	[Fact]
	public void SaveButtonKeepsToSlotTwentyAndNeedsTheSavePlugIn() {
		SaveIn("pego", "Anna", Enumerable.Range(1, 20).ToArray());
		// With 20 slots full, Save overwrites slot 20 instead of adding a 21st.
		SaveGameMaster.instance.Save("Anna", 20, "old");
		SaveGameMaster.SetActiveProfile("Anna");
		Start("pego");
		ClickOn("Save");
		Assert.Equal(20, SaveGameMaster.GetSaveGameCount("Anna", 20));
		Assert.Equal("Anna's save #20", SaveGameMaster.GetSaveGames("Anna", 20).Last().name);
		// Host.Start is used without a frame so that the object can be switched off before its GUI
		// draws.
		Host.Start("pego");
		Find("SaveGameMaster").active = false;
		Host.Frame();
		Assert.False(Drawn("Save"));
	}

	[Fact]
	public void WithoutTheSavePlugInNewGameLoadsTheBoard() {
		// With the plug-in off and its instance cleared, New Game goes straight to the board and
		// logs nothing.
		Host.Start("menu");
		Find("SaveGameMaster").active = false;
		SaveGameMaster.instance = null;
		Host.Frame();
		ClickOn("New Game");
		Assert.Equal("pego", Application.loadedLevelName);
		Assert.Empty(Engine.log);
	}

	[Fact]
	public void AClickOffTheBoardPlacesNoChip() {
		Start("pego");
		Host.Click(10, 10);
		Assert.Empty(Named("Chip(Clone)"));
	}

	[Fact]
	public void FpsCounterTurnsYellowAndRedAndOffWithoutItsText() {
		Start("pego");
		// Twenty-five 0.05 s steps average 20 fps, which shows yellow. Eight 0.2 s steps, at 5
		// fps, show red.
		for (int i = 0; i < 25; i++) Engine.Step(0.05f);
		Assert.Equal("20.00 FPS", Get<GUIText>("FPSTest").text);
		Assert.Equal(Color.yellow, Get<GUIText>("FPSTest").material.color);
		for (int i = 0; i < 8; i++) Engine.Step(0.2f);
		Assert.Equal(Color.red, Get<GUIText>("FPSTest").material.color);
		// A counter with no GUIText turns itself off and logs an error.
		var bare = new GameObject("Bare").AddComponent<FPSTest>();
		Host.Frame();
		Assert.False(bare.enabled);
		Assert.Contains("UtilityFramesPerSecond needs a GUIText component!", Engine.log);
	}
}
