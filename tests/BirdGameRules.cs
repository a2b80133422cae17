/*
 * Checks the bird game's rules by driving its scenes through the shared Play harness, mostly in
 * the street scene. Each test loads a scene, sets static or component state directly to reach a
 * branch, taps or touches named objects through Host, and then checks scores, textures, animations
 * or object counts. Statics such as Score.score and PoopStreakCount.bd are set before they are
 * read, so each test's numbers do not depend on earlier tests. StandUnderBird and DropAndLand
 * together place a stopped target and let one dropping fall onto it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the bird game's jobs rest on.</summary>
public class BirdGameRules : Play {
	/// <summary>A pedestrian made from the spawner's prefab, standing under the bird.</summary>
	static GameObject StandUnderBird(Transform prefab) {
		// The target is put on the ground at the bird's x and z, and its speed is zeroed so it is
		// still under the bird when the dropping lands.
		Vector3 at = Find("Bird_Proxy").transform.position;
		GameObject person = Object.Instantiate(prefab, new Vector3(at.x, 0, at.z), Quaternion.identity).gameObject;
		person.GetComponent<person_Move>().speed = 0;
		return person;
	}

	static void DropAndLand() {
		Host.Tap("PoopBTN");
		// One second is allowed for the dropping to fall and for the hit to be handled.
		Host.Wait(1);
	}

	[Fact]
	public void StartButtonsLoadTheSavedLevelWhenSlotZeroExists() {
		Start("menu");
		// Slot 0 is written while the menu scene is loaded, and both start buttons then load menu.
		SaveGameMaster.instance.Save("BirdPoopSave", 0, "BirdPoopHighScore");
		Start("start");
		Host.Tap("NewGameBTN");
		Assert.Equal("menu", Application.loadedLevelName);
		Start("start");
		Host.Tap("PlayBTN");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void JoystickClampsTheKnobAndLeavesAShockedBirdAlone() {
		Start("street");
		Host.Touch("LeftZone4", TouchPhase.Began);
		// Touching the far-left zone puts the knob at the clamp of -0.6 rather than at the zone's
		// position.
		Assert.Equal(-0.6f, Find("Knob").transform.localPosition.x, 4);
		Host.Touch("LeftZone4", TouchPhase.Ended);
		// While the shocked animation plays, the knob still follows the touch, but the bird does
		// not start its move animation.
		ShockTrigger.ShockAni = 1;
		Get<Animation>("bird").Play("Shocked");
		Host.Touch("RightZone1", TouchPhase.Began);
		Assert.Equal(X("RightZone1"), X("Knob"), 4);
		Assert.False(Get<Animation>("bird").IsPlaying("MoveLeft2"));
	}

	[Fact]
	public void DraggingMovesTheBirdTheOtherWayUntilItsClamp() {
		Start("street");
		Host.Touch("RightZone4", TouchPhase.Began);
		Host.Touch("LeftZone4", TouchPhase.Moved);
		// A right-to-left drag moves the bird to -2.5 plus about 0.683, roughly -1.817.
		Assert.Equal(-2.5f + 1.6f / 9 * 960 * 0.1f / 25, X("Bird_Proxy"), 3);
		// Drags made only of Moved touches leave the bird where it is, so the expected x stays the
		// same.
		for (int i = 0; i < 6; i++) {
			Host.Touch("RightZone4", TouchPhase.Moved);
			Host.Touch("LeftZone4", TouchPhase.Moved);
		}
		Assert.Equal(-2.5f + 1.6f / 9 * 960 * 0.1f / 25, X("Bird_Proxy"), 3);
		// Each drag that starts with a new Began touch moves the bird again, until it reaches the
		// clamp at 1.5.
		for (int i = 0; i < 6; i++) {
			Host.Touch("RightZone4", TouchPhase.Began);
			Host.Touch("LeftZone4", TouchPhase.Moved);
		}
		Assert.Equal(1.5f, X("Bird_Proxy"));
		Assert.Equal(-0.0315223f, Find("Bird_Proxy").transform.position.z);
	}

	[Fact]
	public void AFallingDroppingOrTheFireRateHoldsTheNextBack() {
		Start("street");
		Host.Tap("PoopBTN");
		// A tap in the scene's first moments does not start the drop animation.
		Assert.False(Get<Animation>("bird").IsPlaying("poop"));
		Host.Wait(1);
		Host.Tap("PoopBTN");
		Assert.Single(Named("poop(Clone)"));
		// After 0.6 s the dropping has landed and is gone.
		Host.Wait(0.6f);
		Assert.Empty(Named("poop(Clone)"));
		// Pressing again plays the animation but makes no dropping because of the fire rate.
		Host.Touch("PoopBTN", TouchPhase.Began);
		Assert.True(Get<Animation>("bird").IsPlaying("poop"));
		Assert.Empty(Named("poop(Clone)"));
	}

	[Fact]
	public void ADroppingOnTheGroundLeavesASprayAndEndsTheStreak() {
		Start("street");
		Host.Wait(1);
		// The streak and both power-up flags are set to other values first, so the checks below
		// show that a ground hit resets each of them.
		PoopStreakCount.bd = 3;
		RapidPoop.RapidPoopActive = 0;
		NukePoop.NukePoopActive = 0;
		Host.Tap("PoopBTN");
		Assert.True(Until(() => Named("PoopSpray(Clone)").Length > 0, 1));
		Assert.Equal(0, PoopStreakCount.bd);
		Assert.Equal(1, RapidPoop.RapidPoopActive);
		Assert.Equal(1, NukePoop.NukePoopActive);
		Assert.Empty(Named("poop(Clone)"));
		// The spray is still there after 29 frames at 60 fps and is gone one frame later.
		Host.Wait(29 / 60f);
		Assert.NotEmpty(Named("PoopSpray(Clone)"));
		Host.Frame();
		Assert.Empty(Named("PoopSpray(Clone)"));
	}

	[Fact]
	public void PersonHitScoresPastHitKillOnCollisionsAndAtOnceOnTriggers() {
		Start("street");
		Host.Wait(1);
		GameObject person = StandUnderBird(Get<PeopleSpawner>("PeopleSpawner").PersonOne);
		// With HitKill at 1, the first hit only marks the person, and the second one scores.
		person.GetComponent<Person_Hit>().HitKill = 1;
		PoopStreakCount.bd = 0;
		int count = RapidPoop.RapidPoopCount;
		DropAndLand();
		Assert.Equal(0, Score.score);
		Assert.Equal("Pooped", person.transform.Find("Body").renderer.sharedMaterial.mainTexture.name);
		DropAndLand();
		Assert.Equal(10, Score.score);
		Assert.Equal(1, PoopStreakCount.bd);
		Assert.Equal(count + 1, RapidPoop.RapidPoopCount);
		Assert.True(person.GetComponent<Animation>().IsPlaying("run"));
		person.GetComponent<person_Move>().speed = 0;
		person.transform.position = new Vector3(X("Bird_Proxy"), 0, -0.03f);
		person.GetComponent<Person_Hit>().HitKill = 100;
		// With the dropping's collider made a trigger, one hit scores 25 at once, taking the score
		// from 10 to 35, even with HitKill at 100. The streak stays at 1.
		Find("PoopBTN").GetComponent<poop>().cm.GetComponent<Collider>().isTrigger = true;
		DropAndLand();
		Assert.Equal(35, Score.score);
		Assert.Equal(1.1f, person.GetComponent<person_Move>().speed);
		Assert.Equal(1, PoopStreakCount.bd);
	}

	[Fact]
	public void BabyGirlScoresTwentyFiveAndCountsTheStreak() {
		Start("street");
		Host.Wait(1);
		GameObject girl = StandUnderBird(Get<GirlSpawner>("GirlSpawner").girlPurp);
		PoopStreakCount.bd = 0;
		int time = Timer;
		DropAndLand();
		Assert.Equal(25, Score.score);
		Assert.Equal(1, PoopStreakCount.bd);
		// The timer gains 4 to 5 seconds, depending on whether it ticked down during the
		// one-second wait.
		Assert.InRange(Timer, time + 4, time + 5);
		Assert.Equal("BabyGirlPooped", girl.transform.Find("Box001").renderer.sharedMaterial.mainTexture.name);
		Assert.Equal(1, girl.GetComponent<person_Move>().speed);
	}

	[Fact]
	public void TimerKeepsUnderMaxTimeTintsItsBackAndWarnsUnderThirty() {
		Start("street");
		var timer = Get<Timer3d>("Timer_time");
		timer.TimerTime = 150;
		Host.Frame();
		// 150 is shown as 120, which is the cap.
		Assert.Equal("120", Get<TextMesh>("Timer_time").text);
		Assert.Equal(0.013f, timer.transform.localPosition.x);
		Assert.Equal(new Color(.5f, .5f, .5f, .5f), Get<Renderer>("TimerBack").sharedMaterial.color);
		Get<Animation>("TimerBack").Play("TimerSub");
		Host.Frame();
		Assert.Equal(Color.red, Get<Renderer>("TimerBack").sharedMaterial.color);
		Get<Animation>("TimerBack").Play("TimerPlus");
		Host.Frame();
		Assert.Equal(Color.green, Get<Renderer>("TimerBack").sharedMaterial.color);
		// Once the timer is set to 30 and a second passes, the time is under thirty, the text is
		// shifted to x 0 and the warning sound plays.
		timer.TimerTime = 30;
		Host.Wait(1);
		Assert.Equal(0, timer.transform.localPosition.x);
		Assert.True(Get<AudioSource>("Timer_time").isPlaying);
	}

	[Fact]
	public void HighScoreKeepsTheBestScoreThroughAReload() {
		// The high score is static and carries over between tests, so it is zeroed before the
		// scene starts.
		HighScore_Number.HighScore = 0;
		Start("street");
		Score.score = 40;
		Host.Frame();
		Assert.Equal("40", Get<TextMesh>("HighScore").text);
		Host.Tap("PauseBTN");
		Host.Tap("PauseRetry");
		Host.Frame();
		Assert.Equal(0, Score.score);
		Assert.Equal("40", Get<TextMesh>("HighScore").text);
	}

	[Fact]
	public void AnEmptyGaugeEndsTheGameWhileTimeRemains() {
		Start("street");
		// With the gauge drained faster, it reaches zero within six seconds while the timer still
		// runs, and the game-over screen appears.
		POMControl.subtract = 0.1f;
		Host.Wait(1);
		Assert.Equal(0.2025f, Find("POMLiquid").transform.localScale.y, 3);
		Assert.True(Until(() => Find("GameOverGuide").transform.localPosition.z == 0, 6));
		Assert.Equal(0, Find("POMLiquid").transform.localScale.y);
		Assert.Equal("LightOff", Get<Renderer>("POMLight7").sharedMaterial.name);
		Assert.Equal(-3, Find("POM").transform.position.z);
	}

	[Fact]
	public void PoopOMeterGuiShowsTheBandOfPowerAndQuitButtonsBelowZero() {
		Start("street");
		// The script is disabled so that the POWER values set here are not overwritten. A value of
		// 93 shows the POM95 band.
		Get<POM_script>("POM").enabled = false;
		POM_script.POWER = 93;
		Host.Frame();
		Assert.Equal("POM95", Get<GUITexture>("POM_GUI").texture.name);
		POM_script.POWER = 0;
		Host.Frame();
		Assert.Equal("POM0", Get<GUITexture>("POM_GUI").texture.name);
		Assert.Equal(Find("GOBack_Spawn").transform.position, Find("GOBack").transform.position);
		Assert.False(Drawn("Q"));
		// A negative power brings up the quit prompt, and clicking it sets Engine.quit.
		POM_script.POWER = -1;
		Host.Frame();
		Assert.True(Drawn("S"));
		ClickOn("Q");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SpawnersStopAtTheirLimitAndTheWallFreesASlot() {
		Start("street");
		// At the limit of 12, nothing spawns in eight seconds.
		PeopleSpawner.personLimit = 12;
		Host.Wait(8);
		Assert.Empty(Named("Person"));
		// A person made at z 28.5 is removed within a second, which drops the limit from 12 to 11.
		Object.Instantiate(Get<PeopleSpawner>("PeopleSpawner").PersonOne, new Vector3(-2.5f, 0, 28.5f), Quaternion.identity);
		Host.Wait(1);
		Assert.Empty(Named("Person"));
		Assert.Equal(11, PeopleSpawner.personLimit);
	}

	[Fact]
	public void PedestriansKeepToTheirSidewalkAndTurnAwayFromOthers() {
		Start("street");
		Transform spawn = Get<PeopleSpawner>("PeopleSpawner").PersonOne;
		GameObject astray = Object.Instantiate(spawn, new Vector3(-4, 0, -20), Quaternion.identity).gameObject;
		GameObject first = Object.Instantiate(spawn, new Vector3(0.5f, 0, 20), Quaternion.identity).gameObject;
		Object.Instantiate(spawn, new Vector3(0.5f, 0, 21), Quaternion.identity);
		first.GetComponent<person_Move>().speed = 0;
		Host.Frame();
		Host.Frame();
		// A pedestrian started at x -4 is moved to x -3.2 within two frames.
		Assert.Equal(-3.2f, astray.transform.position.x, 4);
		// The stopped pedestrian with another one 1 unit behind turns to 20 or 40 degrees.
		Assert.Contains(System.Math.Round(first.transform.eulerAngles.y, 2), new[] { 20.0, 40.0 });
	}

	[Fact]
	public void AnElectricianWalkingTheOtherWayKeepsHisHeadingWhenHit() {
		Start("street");
		Host.Wait(1);
		Vector3 at = Find("Bird_Proxy").transform.position;
		// The group is spawned turned 180 degrees, so it walks the other way.
		Transform group = Object.Instantiate(Get<PeopleSpawner>("PeopleSpawner").SpecialOne, new Vector3(at.x, 0, at.z), Quaternion.Euler(0, 180, 0));
		Transform man = group.Find("Electrician_Man");
		man.GetComponent<person_Move>().speed = 0;
		man.GetComponent<Electrician_Pooped>().RunSpeed = 0;
		DropAndLand();
		Assert.Equal(1, man.GetComponent<Electrician_Pooped>().PoopedOn);
		Assert.Equal(180, man.eulerAngles.y, 1);
	}

	[Fact]
	public void TimePassedSpeedsTheClockAtThirtySeconds() {
		Start("street");
		Host.Wait(30.1f);
		// At 30 seconds, the fire rate drops to 0.9, the speed-up animation plays and one special
		// spawn is counted.
		Assert.Equal(0.9f, Get<Timer3d>("Timer_time").fireRate);
		Assert.True(Get<Animation>("TimeSpeed").IsPlaying("clock speed inc ani"));
		Assert.Equal(1, Get<TimePassed>("TimePassed").SpecialSpawnCount);
	}

	[Fact]
	public void PauseButtonTogglesRetryReloadsAndQuitEnds() {
		Start("street");
		Host.Tap("PauseBTN");
		// Two taps pause and then unpause. The ScoreBack tap does not pause.
		Host.Tap("PauseBTN");
		Host.Tap("ScoreBack");
		Assert.Equal(0, PauseScript.Paused);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Until(() => RenderSettings.fog, 30));
		Host.Tap("PauseBTN");
		Host.Tap("PauseRetry");
		Host.Frame();
		Assert.False(RenderSettings.fog);
		Assert.False(AudioListener.pause);
		Assert.Equal(1, AudioListener.volume);
		// Retry reloads the scene, and one frame later the timer reads 59, with fog, audio and
		// time scale back to normal.
		Assert.Equal("59", Get<TextMesh>("Timer_time").text);
		Assert.Equal(1, Time.timeScale);
		Host.Tap("PauseBTN");
		Host.Tap("PauseQuit");
		Assert.True(Engine.quit);
		// Loading the start scene clears the pause state.
		Start("start");
		Assert.Equal(0, PauseScript.Paused);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameOverQuitEndsTheProgram() {
		Start("street");
		// A timer set to zero brings up the game-over screen within 1.1 s.
		Get<Timer3d>("Timer_time").TimerTime = 0;
		Host.Wait(1.1f);
		Host.Tap("GameOverQuit");
		Assert.True(Engine.quit);
	}
}
