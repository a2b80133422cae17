/*
 * Plays the bird game's scenes through xUnit facts. Each test loads a scene with Start, drives it
 * with Host touches, taps, tilts, key presses, waits and frames, and then asserts on what the game
 * scripts and the engine leave behind: textures, playing animations, positions, the loaded level,
 * log lines and static fields of the scripts. Conditions that take game time are awaited with
 * Until, whose result must be true.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the bird game, played from its scenes as a player would.</summary>
public class BirdGameJobs : Play {
	[Fact]
	public void NewGameButtonMakesTheProfileAndStartsTheStreet() {
		Start("start");
		Assert.Equal("NewGameUp", Texture("NewGameBTN"));
		Host.Touch("NewGameBTN", TouchPhase.Began);
		Assert.Equal("NewGameDown", Texture("NewGameBTN"));
		// Sliding the touch onto SaveGameMaster puts the button back up, and ending it there must
		// not start the game: a frame later the level is still start.
		Host.Touch("SaveGameMaster", TouchPhase.Moved);
		Assert.Equal("NewGameUp", Texture("NewGameBTN"));
		Host.Touch("SaveGameMaster", TouchPhase.Ended);
		Host.Frame();
		Assert.Equal("start", Application.loadedLevelName);
		// Only a press and a release both on the button load street and make BirdPoopSave the
		// active profile.
		Host.Touch("NewGameBTN", TouchPhase.Began);
		Host.Touch("NewGameBTN", TouchPhase.Ended);
		Assert.Equal("street", Application.loadedLevelName);
		Assert.Equal("BirdPoopSave", SaveGameMaster.GetActiveProfile());
	}

	[Fact]
	public void JoystickZoneMovesTheKnobAndTurnsTheBird() {
		Start("street");
		// A tap on the backdrop, outside the zones, must write no log line naming Joystick3d.
		Host.Tap("ButtonBackdrop");
		Assert.DoesNotContain(Engine.log, l => l.Contains("Joystick3d"));
		Host.Touch("LeftZone2", TouchPhase.Began);
		// Touching a zone puts the knob exactly on the zone; ending the touch sends it back to
		// DeadZone.
		Assert.Equal(Find("LeftZone2").transform.position, Find("Knob").transform.position);
		Assert.True(Get<Animation>("bird").IsPlaying("MoveRight2"));
		Host.Touch("LeftZone2", TouchPhase.Ended);
		Assert.Equal(Find("DeadZone").transform.position, Find("Knob").transform.position);
		Assert.True(Get<Animation>("bird").IsPlaying("idle2"));
	}

	[Fact]
	public void ArrowButtonFliesTheBirdAndTheFollowersCome() {
		Start("street");
		Host.Touch("BirdArrowRight", TouchPhase.Began);
		Assert.Equal("ArrowDown", Texture("BirdArrowRight"));
		Host.Wait(1);
		Host.Touch("BirdArrowRight", TouchPhase.Ended);
		Assert.Equal("ArrowUp", Texture("BirdArrowRight"));
		// Assert.Equal with a third argument rounds both values to that many decimal places, so
		// the height must round to 1.3533.
		Assert.InRange(X("Bird_Proxy"), -0.5f, -0.4f);
		Assert.Equal(1.353348f, Find("Bird_Proxy").transform.position.y, 4);
		Host.Wait(3);
		// aimer_proxy must match the bird to four places, while birdRef, aimer and the camera need
		// only agree to one.
		Assert.Equal(X("Bird_Proxy"), X("aimer_proxy"), 4);
		Assert.Equal(X("Bird_Proxy"), X("birdRef"), 1);
		Assert.Equal(X("Bird_Proxy"), X("aimer"), 1);
		Assert.Equal(X("Bird_Proxy"), X("Main Camera"), 1);
	}

	[Fact]
	public void PoopButtonDropsADroppingAndPlaysThePoopClip() {
		Start("street");
		// No dropping exists after a second of play, so the single clone found after the press is
		// the press's own.
		Host.Wait(1);
		Assert.Empty(Named("poop(Clone)"));
		Host.Touch("PoopBTN", TouchPhase.Began);
		Assert.Equal("PoopBTNDown", Texture("PoopBTN"));
		Assert.True(Get<Animation>("bird").IsPlaying("poop"));
		// Both static counters go to 1 on the press and back to 0 within 0.6 s of the release.
		Assert.Equal(1, JoyMove.Pooping);
		Assert.Equal(1, Bird_Anima.count);
		Assert.Single(Named("poop(Clone)"));
		Host.Touch("PoopBTN", TouchPhase.Ended);
		Assert.Equal("PoopBTNUp", Texture("PoopBTN"));
		Host.Wait(0.6f);
		Assert.Equal(0, JoyMove.Pooping);
		Assert.Equal(0, Bird_Anima.count);
	}

	[Fact]
	public void ADroppingOnAPedestrianScoresAndAddsTime() {
		Start("street");
		GameObject person = null;
		// person is assigned inside the condition, so once Until succeeds it holds the first
		// Person whose z lies between -0.4 and 0.
		Assert.True(Until(() => (person = Named("Person").FirstOrDefault(p => p.transform.position.z > -0.4f && p.transform.position.z < 0)) != null, 20));
		int time = Timer;
		Host.Tap("PoopBTN");
		Assert.True(Until(() => Score.score > 0, 1));
		Assert.Equal(10, Score.score);
		// The inclusive range lets the timer end 4 or 5 above its value before the tap.
		Assert.InRange(Timer, time + 4, time + 5);
		Assert.True(Get<Animation>("TimerBack").IsPlaying("TimerPlus"));
		Assert.Equal("Pooped", person.transform.Find("Body").renderer.sharedMaterial.mainTexture.name);
		Assert.Equal(1.5f, person.GetComponent<person_Move>().speed);
		Assert.Equal(1, PoopStreakCount.bd);
		Assert.Empty(Named("poop(Clone)"));
	}

	[Fact]
	public void SpawnersSendPeopleAlongTheirSidewalks() {
		Start("street");
		// Waits until five distinct names are among what Named returns for Person, then checks the
		// count against personLimit.
		Assert.True(Until(() => Named("Person").Select(p => p.name).Distinct().Count() == 5, 60));
		GameObject[] people = Named("Person");
		Assert.Equal(PeopleSpawner.personLimit, people.Length);
		Assert.All(people, p => Assert.InRange(p.transform.position.x, -3.2f, -1.8f));
		Assert.Contains(people, p => p.transform.position.z > -5);
		Assert.NotEmpty(Named("BabyGirl(Clone)"));
		Assert.Equal(1, PeopleSpawner.SpecialPersonLimit);
	}

	[Fact]
	public void TheCountdownEndsInGameOverAndSavesTheGame() {
		Start("street");
		Assert.Equal("59", Get<TextMesh>("Timer_time").text);
		Host.Wait(1);
		Assert.Equal("58", Get<TextMesh>("Timer_time").text);
		Assert.True(Until(() => Timer3d.GameOver == 1, 70));
		// The end state is read one frame after GameOver turns 1.
		Host.Frame();
		Assert.Equal("0", Get<TextMesh>("Timer_time").text);
		Assert.Equal(0, Find("GameOverGuide").transform.localPosition.z);
		Assert.True(AdMobAndroid.bannerCreated);
		Assert.Equal(Screen.height - 50, AdMobAndroid.bannerY);
		Assert.True(SaveGameMaster.SaveGameExists("BirdPoopSave", 0));
		Assert.Equal(-3, Find("JoyStick").transform.position.z);
		Assert.Equal(-3, Find("PoopBTN").transform.position.z);
		Assert.False(Find("Elec_ArrowL").activeInHierarchy);
		Assert.Equal(1, GameOverHide.ap);
	}

	[Fact]
	public void ThePoopOMeterRunsDownUntilItsQuitButtonsShow() {
		Start("street");
		Assert.Equal("POM100", Get<GUITexture>("POM_GUI").texture.name);
		// Twelve seconds take the meter from POM100 to POM90.
		Host.Wait(12);
		Assert.Equal("LightOff", Get<Renderer>("POMLight1").sharedMaterial.name);
		Assert.Equal("LightGreen", Get<Renderer>("POMLight2").sharedMaterial.name);
		Assert.Equal("POM90", Get<GUITexture>("POM_GUI").texture.name);
		Assert.True(Until(() => Drawn("S"), 95));
		Assert.Equal("POM0", Get<GUITexture>("POM_GUI").texture.name);
		Assert.Equal(Find("GOBack_Spawn").transform.position, Find("GOBack").transform.position);
		ClickOn("S");
		Assert.Equal("start", Application.loadedLevelName);
	}

	[Fact]
	public void TheElectricianShocksTheBirdUntilADroppingHitsHim() {
		Start("street");
		// With the Slinger off, the timer and fog changes below come from the electrician.
		Find("Slinger").active = false;
		// A ShockGuide above y 1 marks the zap; 0.2 s later the timer is exactly 5 lower.
		Assert.True(Until(() => Find("ShockGuide").transform.position.y > 1, 30));
		int time = Timer;
		Host.Wait(0.2f);
		Assert.Equal(time - 5, Timer);
		Assert.True(Get<Animation>("bird").IsPlaying("Shocked"));
		Assert.True(Find("BirdZap").activeInHierarchy);
		Assert.Equal(Color.blue, RenderSettings.fogColor);
		// One fog flicker a zap and one arrow for the run, not one every frame.
		Host.Wait(0.3f);
		Assert.False(RenderSettings.fog);
		Host.Wait(0.7f);
		Assert.False(Get<Animation>("Elec_ArrowL").IsPlaying("Elec_Arrow_Left"));
		GameObject man = Find("Electrician_Man");
		Host.Touch("BirdArrowRight", TouchPhase.Began);
		// Flies right until the bird is at or past the electrician's x, so the dropping can land
		// on him.
		Assert.True(Until(() => X("Bird_Proxy") >= man.transform.position.x, 3));
		Host.Touch("BirdArrowRight", TouchPhase.Ended);
		int score = Score.score;
		Host.Tap("PoopBTN");
		Assert.True(Until(() => Score.score > score, 1));
		Assert.Equal(score + 10, Score.score);
		Assert.Equal("ElectricianPooped", Get<Renderer>("Electrician").sharedMaterial.mainTexture.name);
		// The hit stops his run waiting at the pole: the guide comes down, and no more zaps.
		Assert.Equal(-1, Find("ShockGuide").transform.position.y);
		Host.Wait(1.2f);
		Assert.Equal(-1, Find("ShockGuide").transform.position.y);
		time = Timer;
		// With no more zaps, two seconds take only 1 or 2 off the timer, not the 5 a zap costs.
		Host.Wait(2);
		Assert.InRange(Timer, time - 2, time - 1);
	}

	[Fact]
	public void TheSlingerFiresAMissileThatHitsTheBird() {
		// SlingHit_Active is static and keeps its value between tests in one run, so it is reset
		// before Start; a leftover 1 would pass the Until below at once.
		SlingHitBird.SlingHit_Active = 0;
		Start("street");
		Find("Electrician_Group").active = false;
		Assert.True(Until(() => Named("Slingshot_Missle(Clone)").Length > 0, 40));
		Assert.True(Get<Animation>("Slinger").IsPlaying("slingshot"));
		int time = Timer;
		Assert.True(Until(() => SlingHitBird.SlingHit_Active == 1, 2));
		Assert.InRange(Timer, time - 6, time - 5);
		Assert.True(Get<Animation>("TimerBack").IsPlaying("TimerSub"));
		Assert.True(Get<Animation>("bird").IsPlaying("Shocked"));
		Assert.Equal(Color.red, RenderSettings.fogColor);
		// The missile that hit has its renderer off; 1.1 s later the bool conversion reports it
		// destroyed.
		GameObject missile = Named("Slingshot_Missle(Clone)").Single(m => !m.GetComponent<Renderer>().enabled);
		Host.Wait(1.1f);
		Assert.False(missile);
	}

	[Fact]
	public void PauseStopsTheGameAndPlayResumesIt() {
		Start("street");
		Host.Tap("PauseBTN");
		Assert.Equal(1, PauseScript.Paused);
		// With timeScale at 0, three seconds of waiting leave the timer where it was.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(-0.5f, Find("PauseMenu").transform.localPosition.z);
		Assert.True(AdMobAndroid.bannerCreated);
		Assert.False(Get<AudioSource>("ThemeMusic").isPlaying);
		Assert.True(AudioListener.pause);
		Assert.Equal(-3, Find("JoyStick").transform.position.z);
		int time = Timer;
		Host.Wait(3);
		Assert.Equal(time, Timer);
		Host.Tap("PausePlay");
		Assert.Equal(0, PauseScript.Paused);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(-2, Find("PauseMenu").transform.localPosition.z);
		Assert.False(AdMobAndroid.bannerCreated);
		Assert.True(Get<AudioSource>("ThemeMusic").isPlaying);
		Assert.Equal(0, Find("JoyStick").transform.position.z);
		Host.Wait(1.1f);
		Assert.Equal(time - 1, Timer);
	}

	[Fact]
	public void GameOverRetryChargesUpThenReloadsKeepingTheHighScore() {
		Start("street");
		Assert.True(Until(() => Find("GameOverGuide").transform.localPosition.z == 0, 70));
		// The first Retry tap does not reload: it starts a charge shown in CountDownNumber, at 11%
		// after one second and done by 92 seconds, when Retry shows again.
		Host.Tap("GameOverRetry");
		Assert.True(Find("CountDownNumber").activeInHierarchy);
		Assert.False(Find("GameOverRetry").activeInHierarchy);
		Assert.Equal("RetryBackDrop", Texture("GameOverGuide"));
		Host.Wait(1);
		Assert.Equal("11%", Get<TextMesh>("CountDownNumber").text);
		Host.Wait(91);
		Assert.False(Find("CountDownNumber").activeInHierarchy);
		Assert.True(Find("GameOverRetry").activeInHierarchy);
		Assert.Equal("RetryActiveBack", Texture("GameOverGuide"));
		// The second tap copies the high score into GameOverMenu.RetryHighScore; a frame later the
		// timer reads 59 again.
		Host.Tap("GameOverRetry");
		Assert.Equal(HighScore_Number.HighScore, GameOverMenu.RetryHighScore);
		Host.Frame();
		Assert.Equal("59", Get<TextMesh>("Timer_time").text);
		Assert.Equal(-3, Find("GameOverGuide").transform.localPosition.z);
	}

	[Fact]
	public void TiltRollsTheBallAndArrowKeysSpinIt() {
		Start("extras");
		// A tilt of (1, 0) for a second rolls the ball forward along z, keeps x at 0 to three
		// places and turns it about x.
		Host.Tilt(1, 0);
		Host.Wait(1);
		Transform ball = Find("Ball").transform;
		Assert.True(ball.position.z > 0.5f);
		Assert.Equal(0, ball.position.x, 3);
		Assert.NotEqual(0, ball.eulerAngles.x, 0);
		Host.Tilt(0, 0);
		float before = ball.eulerAngles.z;
		// With the tilt back at 0, LeftArrow held for 2/60 s must add 2 × 0.98 = 1.96 to the
		// ball's z angle, to two places.
		Host.Key(KeyCode.LeftArrow, 2 / 60f);
		Assert.Equal(before + 2 * 0.98f, ball.eulerAngles.z, 2);
	}

	[Fact]
	public void SmallDisplaysShowTheScreenAndFlipOnTaps() {
		Start("extras");
		Assert.Equal("960", Get<GUIText>("ScreenSize").text);
		Host.Tap("am");
		Assert.True(Get<Animation>("Flipper").IsPlaying("flip2"));
		Host.Wait(1);
		Host.Tap("test");
		Assert.True(Get<Animation>("Flipper").IsPlaying("flip1"));
		// Pressing and releasing TestGUI draws PoopGUI_Down then PoopGUI_Up and must log nothing
		// naming TestGUI.
		Host.Touch("TestGUI", TouchPhase.Began);
		Assert.Contains(Engine.drawn, c => c.text == "PoopGUI_Down");
		Host.Touch("TestGUI", TouchPhase.Ended);
		Assert.Contains(Engine.drawn, c => c.text == "PoopGUI_Up");
		Assert.DoesNotContain(Engine.log, l => l.Contains("TestGUI"));
	}
}
