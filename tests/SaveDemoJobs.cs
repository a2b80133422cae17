/*
 * Plays the save-game demo's main jobs as a player would, using the Play harness and clicks on
 * drawn GUI text. The tests cover making a profile and picking it to load the board, saving into
 * numbered slots, dropping a scoring chip, and the FPS readout.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the save-game demo, played from its scenes as a player would.</summary>
public class SaveDemoJobs : Play {
	[Fact]
	public void NewProfileIsMadeAndPickedThenTheBoardLoads() {
		Start("menu");
		Assert.False(Drawn("Resume Game"));
		ClickOn("New Game");
		ClickOn("New Profile");
		ClickOn("Player");
		// Six backspaces clear the default text Player before the new name is typed.
		Host.Type("\b\b\b\b\b\bAnna");
		Assert.True(Drawn("Anna"));
		ClickOn("OK");
		Assert.Equal(new[] { "Anna" }, SaveGameMaster.GetProfiles());
		ClickOn("Anna");
		Assert.Equal("pego", Application.loadedLevelName);
		Assert.Equal("Anna", SaveGameMaster.GetActiveProfile());
	}

	[Fact]
	public void SaveButtonSavesIntoTheNextFreeSlot() {
		SaveGameMaster.CreateProfile("Anna");
		SaveGameMaster.SetActiveProfile("Anna");
		Start("pego");
		// Each Save click goes into the next free slot, 1 and then 2, and places no chip.
		ClickOn("Save");
		ClickOn("Save");
		Assert.Empty(Named("Chip(Clone)"));
		SaveGameInfo[] saves = SaveGameMaster.GetSaveGames("Anna", 20);
		Assert.Equal(new[] { 1, 2 }, saves.Select(s => s.saveNum));
		Assert.Equal(new[] { "Anna's save #1", "Anna's save #2" }, saves.Select(s => s.name));
	}

	[Fact]
	public void AChipDroppedOnTheBoardScoresInTheSlotBelow() {
		Start("pego");
		// A click in the middle of the board drops one chip. The chip lands in a slot that scores
		// 50 and is then removed.
		Host.Click(480, 320);
		Assert.Single(Named("Chip(Clone)"));
		Host.Wait(1.5f);
		Assert.Equal("50", Get<TextMesh>("ScoreText").text);
		Assert.Equal(1, Get<ParticleEmitter>("Particles").emitted);
		Assert.Empty(Named("Chip(Clone)"));
	}

	[Fact]
	public void FpsCounterShowsTheMeanFrameRateInGreen() {
		Start("pego");
		Host.Wait(0.6f);
		// At the harness's 60 frames a second, the mean over 0.6 s reads 60.00.
		Assert.Equal("60.00 FPS", Get<GUIText>("FPSTest").text);
		Assert.Equal(Color.green, Get<GUIText>("FPSTest").material.color);
	}
}
