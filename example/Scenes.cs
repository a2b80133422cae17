// The game's scenes, built from the real scripts and blank placeholder art, and registered with the
// engine stand-in so that Application.LoadLevel switches between them.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds one builder per level plus the shared helpers those builders use. Each builder creates the
/// level's objects and fills the game scripts' public fields with the objects they act on. Animate
/// is the only public part besides Register; Host.Frame calls it after every Engine.Step.
/// </summary>
public static class Scenes {
	public static void Register() {
		// The names given here are what Application.LoadLevel and the scripts' LoadingLevel fields
		// ("street") must match; Host.Start calls Register before Engine.Load.
		Engine.AddLevel("start", Start);
		Engine.AddLevel("street", Street);
		Engine.AddLevel("menu", Menu);
		Engine.AddLevel("pego", Pego);
		Engine.AddLevel("extras", Extras);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are an offset from the parent when one
	/// is given. For example, ButtonCamera-relative buttons under GameOverGuide use small offsets
	/// such as -1.2.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null) {
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// A 1×1 texture whose only use is its name: Host.Show prints it after "texture", so a command
	/// script can tell which state (Up, Down and so on) a button shows.
	/// </summary>
	static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }

	static Renderer Rend(GameObject go, string texture = null) {
		var r = go.AddComponent<Renderer>();
		// Each call makes its own Material named after the object, so swapping one object's
		// mainTexture never changes another's; with no texture name the texture stays null and
		// Show prints "texture none".
		r.sharedMaterial = new Material { name = go.name, mainTexture = texture == null ? null : Tex(texture) };
		return r;
	}

	static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger = false) {
		var box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	static Animation Clips(GameObject go, params object[] nameAndLength) {
		var a = go.AddComponent<Animation>();
		// Takes name, length pairs in order and reads them two at a time. Convert.ToSingle lets
		// int and float literals be mixed: ("poop", 0.5f, "Shocked", 1) adds a 0.5 clip and a 1
		// clip.
		for (int i = 0; i < nameAndLength.Length; i += 2) a.AddClip((string)nameAndLength[i], Convert.ToSingle(nameAndLength[i + 1]));
		return a;
	}

	static GameObject Button(string name, float x, float y, float z = 0, GameObject parent = null) {
		GameObject go = Obj(name, x, y, z, parent);
		// The renderer starts on a texture named after the button plus "Up"; callers that own
		// Up/Down textures replace it with their own. The 1×1×0.2 box is what Host.ScreenPoint's
		// raycast must hit to count the button as on screen.
		Rend(go, name + "Up");
		Box(go, 1, 1, 0.2f);
		return go;
	}

	static Camera Cam(string name, float x, float y, float z, float size, bool main) {
		GameObject go = Obj(name, x, y, z);
		// Only the scene's main camera gets the tag; the HUD camera in Street stays untagged.
		if (main) go.tag = "MainCamera";
		var cam = go.AddComponent<Camera>();
		cam.orthographicSize = size;
		return cam;
	}

	static void Start() {
		Camera cam = Cam("Main Camera", 0, 0, -10, 3, true);
		// At y -50 HitPoint sits away from every button, so no button reads as touched before the
		// first touch moves it.
		GameObject hitPoint = Obj("HitPoint", 0, -50, 0);
		// Behind both buttons, so that a finger off them moves HitPoint off New Game.
		Box(Obj("ButtonBackdrop", 0, 0, 1), 10, 7, 0.1f);
		GameObject newGame = Button("NewGameBTN", -2, 0);
		var gui = newGame.AddComponent<NewGameGUI>();
		gui.LoadingLevel = "street";
		gui.DownTexture = Tex("NewGameDown");
		gui.UpTexture = Tex("NewGameUp");
		// Shows the Up texture from the start, in place of the "NewGameBTNUp" one that Button set.
		gui.renderer.sharedMaterial.mainTexture = gui.UpTexture;
		gui.ThisButton = newGame.transform;
		gui.HitPoint = hitPoint.transform;
		gui.Camera1 = cam;
		GameObject play = Button("PlayBTN", 2, 0);
		var tap = play.AddComponent<SceneChangeOnTap>();
		tap.NewGameBTN = true;
		// Both start buttons lead to "street", which Register must keep under that name.
		tap.Level_Name = "street";
		tap.Camera = cam;
		tap.DownTexture = Tex("PlayDown");
		tap.UpTexture = Tex("PlayUp");
		tap.renderer.sharedMaterial.mainTexture = tap.UpTexture;
		Obj("SaveGameMaster", 0, 0, 0).AddComponent<SaveGameMaster>();
		Obj("Pause_StartUnPaused", 0, 0, 0).AddComponent<Pause_StartUnPaused>();
		Obj("StartSceneDeleteAd", 0, 0, 0).AddComponent<StartSceneDeleteAd>();
	}

	/// <summary>A pedestrian: walks forward, dodges others by its avoid box, scores when pooped on.</summary>
	static GameObject Person(string name, float x, float z, float heading, GameObject card, bool prefab) {
		GameObject go = Obj(name, x, 0, z);
		if (prefab) Engine.Prefab(go);
		// The "person" tag is shared with Electrician_Man and BabyGirl.
		go.tag = "person";
		// The heading is a turn about y; Slinger passes 180 so it faces the other way from the
		// heading-0 walkers.
		go.transform.rotation = Quaternion.Euler(0, heading, 0);
		var cc = go.AddComponent<CharacterController>();
		// The controller's centre at 0.45 matches the Body child's height below, so the collider
		// and the visible body line up.
		cc.center = new Vector3(0, 0.45f, 0);
		cc.size = new Vector3(0.6f, 0.8f, 0.6f);
		Rend(go);
		go.AddComponent<AudioSource>();
		Clips(go, "walk", 1, "run", 1, "slingshot", 1);
		Rend(Obj("Body", 0, 0.45f, 0, go), name + "Texture");
		// Placed 0.8 ahead along the person's own z, so it turns with the heading and stays in
		// front of the walker.
		GameObject avoid = Obj("AvoidBox", 0, 0.45f, 0.8f, go);
		Box(avoid, 0.8f, 0.6f, 0.8f, true);
		avoid.AddComponent<Person_Avoid>();
		go.AddComponent<person_Move>().speed = 1;
		var hit = go.AddComponent<Person_Hit>();
		hit.ScoreCard = card.transform;
		// These names must match the child objects and clips made above ("Body", "AvoidBox",
		// "walk", "run"); renaming one side alone leaves Person_Hit pointing at nothing.
		hit.BodyName = "Body";
		hit.AvoidBoxName = "AvoidBox";
		hit.WalkName = "walk";
		hit.RunName = "run";
		hit.PoopedTexture = Tex("Pooped");
		hit.POM_Points = 5;
		go.AddComponent<BoxMove>().NormalKill = 1;
		return go;
	}

	static GameObject Electrician(float x, float z, GameObject card, bool prefab) {
		GameObject root = Obj("Electrician_Group", x, 0, z);
		if (prefab) Engine.Prefab(root);
		GameObject man = Obj("Electrician_Man", 0, 0, 0, root);
		man.tag = "person";
		var cc = man.AddComponent<CharacterController>();
		cc.center = new Vector3(0, 0.45f, 0);
		cc.size = new Vector3(0.6f, 0.8f, 0.6f);
		Rend(man);
		man.AddComponent<AudioSource>();
		Clips(man, "walk", 1, "Run", 1, "Fixxing", 1);
		Rend(Obj("Electrician", 0, 0.45f, 0, man), "ElectricianTexture");
		GameObject bone = man;
		// Each name is made a child of the one before, so ShockParticles ends deepest in the chain
		// under Electrician_Man, at the path Bip001/…/R Hand/ShockParticles, and the emitter goes
		// on it.
		foreach (string part in "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/ShockParticles".Split('/')) {
			bone = Obj(part, 0, 0, 0, bone);
		}
		bone.AddComponent<ParticleEmitter>();
		man.AddComponent<Person_Avoid>();
		man.AddComponent<person_Move>().speed = 1;
		var e = man.AddComponent<Electrician_Pooped>();
		e.ScoreCard = card.transform;
		e.PoopedTexture = Tex("ElectricianPooped");
		e.RunRangeMax = 6;
		e.RunRangeLow = -6;
		// Equal to the bird's starting height in Street (Bird_Proxy at y 1.353348).
		e.WireHeight = 1.353348f;
		e.TelDist = 0.5f;
		e.POM_Points = 10;
		man.AddComponent<BoxMove>().SpecialKill = 1;
		return root;
	}

	static GameObject Slinger(float x, float z, GameObject card, GameObject missile, bool prefab) {
		GameObject go = Person("Slinger", x, z, 180, card, prefab);
		GameObject mark = Obj("SlingMark", 0, 0.9f, 0.3f, go);
		// The bone starts 0.1 behind SlingMark on z (0.2 against 0.3); Animate moves it along z
		// relative to the mark.
		GameObject bone = Obj("SlingBone", 0, 0.9f, 0.2f, go);
		var fire = bone.AddComponent<SlingShotFire>();
		fire.missle = missile.transform;
		fire.Slingmark = mark.transform;
		var sling = go.AddComponent<SlingShot_Animation>();
		sling.AvoidBoxName = "AvoidBox";
		sling.slingBone = bone.transform;
		sling.slingMark = mark.transform;
		sling.missle = missile.transform;
		sling.characterSpeed = 1;
		// Unlike other people, the slinger counts as a special kill and not a normal one.
		go.GetComponent<BoxMove>().NormalKill = 0;
		go.GetComponent<BoxMove>().SpecialKill = 1;
		return go;
	}

	static void Street() {
		// The main camera starts over the bird, which is also at x -2.5.
		Camera main = Cam("Main Camera", -2.5f, 1.35f, -10, 3, true);
		// A second camera far off at x 100 shows the HUD. With an orthographic size of 3 at
		// 960×640 it covers y -3 to 3 and x 95.5 to 104.5, which is why every HUD object below
		// sits in that range.
		Camera cam = Cam("ButtonCamera", 100, 0, -1.5f, 3, false);
		GameObject hitPoint = Obj("HitPoint", 0, -50, 0);
		// Behind every button that the button camera shows, so that a tap off the buttons moves HitPoint off them.
		Box(Obj("ButtonBackdrop", 100, 0, 1), 10, 7, 0.1f);
		// Keeps HitPoint on the last object touched for the pause and game-over menus; out of reach itself.
		GameObject tracker = Obj("HitPointTracker", 0, -60, 0);
		Rend(tracker);
		var track = tracker.AddComponent<NewGameGUI>();
		track.HitPoint = hitPoint.transform;
		track.Camera1 = cam;
		track.ThisButton = tracker.transform;

		GameObject timerBack = Obj("TimerBack", 100, 2.5f, 0);
		Rend(timerBack);
		Clips(timerBack, "TimerPlus", 0.5f, "TimerSub", 0.5f);
		// Host.Report finds the timer by this name and reads its TextMesh, so the name and the
		// TextMesh must stay.
		GameObject timerGo = Obj("Timer_time", 0, 0, -0.05f, timerBack);
		timerGo.AddComponent<TextMesh>();
		timerGo.AddComponent<AudioSource>();
		Rend(timerGo);
		var timer = timerGo.AddComponent<Timer3d>();
		timer.TimerTime = 60;
		timer.MaxTime = 120;
		// These three are bare anchors whose transforms Timer3d and POMControl are given to move.
		GameObject scoreBack = Obj("ScoreBack", 97, 2.5f, 0);
		GameObject nuke = Obj("NukePoopBTN", 95.7f, 0.5f, 0);
		GameObject rapid = Obj("RapidPoopBTN", 95.7f, -0.7f, 0);

		GameObject bird = Obj("Bird_Proxy", -2.5f, 1.353348f, -0.0315223f);
		bird.AddComponent<bird_move>();
		bird.AddComponent<aj>();
		// Gravity off so the bird keeps its height; the trigger box lets droppings, missiles and
		// the shock guide meet it without pushing it.
		bird.AddComponent<Rigidbody>().useGravity = false;
		Box(bird, 0.5f, 0.4f, 0.5f, true);
		GameObject birdBody = Obj("bird", 0, 0, 0, bird);
		Rend(birdBody, "Bird");
		Clips(birdBody, "poop", 0.5f, "Shocked", 1, "idle2", 1, "MoveLeft2", 1, "MoveRight2", 1);
		GameObject zap = Obj("BirdZap", 0, 0, 0, bird);
		Rend(zap);
		var birdZap = zap.AddComponent<BirdZap>();
		birdZap.Zap1 = Tex("Zap1");
		birdZap.Zap2 = Tex("Zap2");
		// The zap starts hidden.
		zap.active = false;
		// 0.35 below the bird, where droppings start.
		GameObject spawn = Obj("PoopSpawn", 0, -0.35f, 0, bird);
		var shock = bird.AddComponent<ShockTrigger>();
		shock.Zap = 5;
		shock.ShockAudio = bird.AddComponent<AudioSource>();
		shock.Bird = birdBody.transform;
		shock.BirdZap = zap.transform;

		GameObject card = Engine.Prefab(Obj("ScoreCard", 0, 0, 0));
		Rend(card);
		GameObject spray = Engine.Prefab(Obj("PoopSpray", 0, 0, 0));
		Rend(spray);
		spray.AddComponent<PoopSprayKill>().LifeMax = 30;
		GameObject dropping = Engine.Prefab(Obj("poop", 0, 0, 0));
		// Tagged "poop" and given a Rigidbody with gravity left on, so each copy falls from
		// PoopSpawn.
		dropping.tag = "poop";
		dropping.AddComponent<Rigidbody>();
		Box(dropping, 0.2f, 0.2f, 0.2f);
		Rend(dropping);
		var kill = dropping.AddComponent<Poop_Kill>();
		kill.PoopSpray = spray.transform;
		kill.OrbNumberMax = 4;

		GameObject joy = Obj("JoyStick", 97, -2, 0);
		GameObject dead = Obj("DeadZone", 0, 0, 0, joy);
		Box(dead, 0.2f, 0.6f, 0.1f);
		// Left zones fill slots 0 to 3 and right zones 4 to 7; for i = 2, LeftZone3 sits at x -0.6
		// and RightZone3 at 0.6. Each box is 0.2 wide, so the zones tile x -0.9 to 0.9 with
		// DeadZone in the middle.
		var zones = new Transform[8];
		for (int i = 0; i < 4; i++) {
			GameObject left = Obj("LeftZone" + (i + 1), -0.2f * (i + 1), 0, 0, joy);
			GameObject right = Obj("RightZone" + (i + 1), 0.2f * (i + 1), 0, 0, joy);
			Box(left, 0.2f, 0.6f, 0.1f);
			Box(right, 0.2f, 0.6f, 0.1f);
			zones[i] = left.transform;
			zones[i + 4] = right.transform;
		}
		GameObject knob = Obj("Knob", 0, 0, 0, joy);
		Rend(knob, "Knob");
		var stick = knob.AddComponent<Joystick3d>();
		stick.Camera = cam;
		stick.MovingObject = bird.transform;
		stick.bird = birdBody.transform;
		stick.DeadZone = dead.transform;
		stick.LeftZone1 = zones[0]; stick.LeftZone2 = zones[1]; stick.LeftZone3 = zones[2]; stick.LeftZone4 = zones[3];
		stick.RightZone1 = zones[4]; stick.RightZone2 = zones[5]; stick.RightZone3 = zones[6]; stick.RightZone4 = zones[7];
		stick.JoyMaxX = 0.6f;
		stick.JoyLowX = 0.6f;
		GameObject poopBtn = Button("PoopBTN", 103.7f, -2);
		var drop = poopBtn.AddComponent<poop>();
		drop.cm = dropping.transform;
		drop.spawn = spawn.transform;
		// spawn and startpoop are the same transform.
		drop.startpoop = spawn.transform;
		drop.bird = birdBody.transform;
		drop.Camera = cam;
		drop.DownTexture = Tex("PoopBTNDown");
		drop.UpTexture = Tex("PoopBTNUp");
		drop.ThisButton = poopBtn.transform;
		drop.HitPoint = hitPoint.transform;
		Obj("Start_objects", -2.5f, 1.0f, -0.0315223f).AddComponent<Start_objects>().poop = dropping.transform;

		GameObject ground = Obj("Ground", -1, -0.5f, 0);
		ground.tag = "ground";
		// Centred at y -0.5 with height 1, the top face is at y 0, where people stand; at depth 70
		// it spans z -35 to 35, past both kill walls.
		Box(ground, 20, 1, 70);
		Obj("SideWalk_BlockL1", -3.2f, 0, 0);
		Obj("SideWalk_BlockL2", -1.8f, 0, 0);
		Obj("StreetDiv", -1, 0, 0);
		Obj("SideWalk_BlockR1", -0.2f, 0, 0);
		Obj("SideWalk_BlockR2", 1.2f, 0, 0);
		foreach (float z in new[] { -30f, 30f }) {
			// The walls at z -30 and 30 close the street at both ends.
			GameObject wall = Obj(z < 0 ? "KillWallBack" : "KillWallFront", -1, 1, z);
			wall.tag = "killplayer";
			Box(wall, 20, 4, 1);
		}

		foreach (int side in new[] { -1, 1 }) {
			// side -1 gives the left arrow at x 98.8 with speed -2; side 1 gives the right one at
			// 101.2 with speed 2.
			GameObject arrowBtn = Button(side < 0 ? "BirdArrowLeft" : "BirdArrowRight", 100 + 1.2f * side, -2.3f);
			arrowBtn.AddComponent<Animation>();
			var arrows = arrowBtn.AddComponent<BirdArrows>();
			arrows.BTNDown = Tex("ArrowDown");
			arrows.BTNUp = Tex("ArrowUp");
			arrows.renderer.sharedMaterial.mainTexture = arrows.BTNUp;
			arrows.Camera = cam;
			arrows.bird = bird.transform;
			arrows.birdBody = birdBody.transform;
			arrows.speed = 2 * side;
			arrows.RunAnimation = side < 0 ? "MoveLeft2" : "MoveRight2";
			arrows.ShockedAnimation = "Shocked";
		}

		GameObject missile = Engine.Prefab(Obj("Slingshot_Missle", 0, 0, 0));
		Rend(missile);
		Box(missile, 0.2f, 0.2f, 0.2f, true);
		missile.AddComponent<Slingshot_Missle>().speed = 0.1f;
		missile.AddComponent<SlingHitBird>().slinghit = 5;
		var people = new GameObject[5];
		// All five walkers are templates at the origin with heading 0; PeopleSpawner receives them
		// below.
		for (int i = 0; i < 5; i++) people[i] = Person("Person" + (i + 1), 0, 0, 0, card, true);
		GameObject girl = Engine.Prefab(Obj("BabyGirl", 0, 0, 0));
		girl.tag = "person";
		var girlBox = girl.AddComponent<CharacterController>();
		girlBox.center = new Vector3(0, 0.3f, 0);
		girlBox.size = new Vector3(0.4f, 0.5f, 0.4f);
		Rend(girl);
		girl.AddComponent<AudioSource>();
		Clips(girl, "BabyGirlWalk", 1, "BabyGirlPoop", 1);
		Rend(Obj("Box001", 0, 0.3f, 0, girl), "BabyGirlTexture");
		girl.AddComponent<person_Move>().speed = 0.5f;
		var baby = girl.AddComponent<Baby_Girl_Pooped>();
		baby.ScoreCard = card.transform;
		baby.PoopedTexture = Tex("BabyGirlPooped");
		baby.POM_Points = 5;
		girl.AddComponent<BoxMove>();
		// Template specials, given to PeopleSpawner and TimePassed; the two calls further down
		// build the ones present when the level opens.
		GameObject electricianPrefab = Electrician(0.5f, -10, card, true);
		GameObject slingerPrefab = Slinger(-2.5f, 11, card, missile, true);

		var spawner = Obj("PeopleSpawner", -2.5f, 0, -10).AddComponent<PeopleSpawner>();
		spawner.PersonOne = people[0].transform; spawner.PersonTwo = people[1].transform; spawner.PersonThree = people[2].transform;
		spawner.PersonFour = people[3].transform; spawner.PersonFive = people[4].transform;
		spawner.SpecialOne = electricianPrefab.transform; spawner.SpecialTwo = slingerPrefab.transform; spawner.SpecialThree = girl.transform;
		// Random.Range leaves out its top: 1 to 5 and 1 to 3, so that each prefab can come.
		spawner.maxSpawn = 6;
		spawner.SPmaxSpawn = 4;
		GameObject girlSpawn = Obj("GirlSpawner", 0.5f, 0, 10);
		// Turned 180 so the girl spawned here walks back toward negative z.
		girlSpawn.transform.rotation = Quaternion.Euler(0, 180, 0);
		girlSpawn.AddComponent<GirlSpawner>().girlPurp = girl.transform;

		Obj("TelePole1", 1.5f, 0, 0.2f);
		Obj("TelePole2", -3.5f, 0, 0.2f);
		GameObject guide = Obj("ShockGuide", -1, -1, 0);
		Box(guide, 10, 0.3f, 1, true);
		Rend(guide);
		var shockGuide = guide.AddComponent<Ele_ShockScript>();
		shockGuide.Shock1 = Tex("Shock1");
		shockGuide.Shock2 = Tex("Shock2");
		GameObject elecArrow = Obj("Elec_Arrow", 0, 0, 0);
		GameObject arrowL = Obj("Elec_ArrowL", 96, 1.5f, 0, elecArrow);
		Rend(arrowL);
		Clips(arrowL, "Elec_Arrow_Left", 1);
		GameObject arrowR = Obj("Elec_ArrowR", 103.7f, 1.5f, 0, elecArrow);
		Rend(arrowR);
		Clips(arrowR, "Elec_Arrow_Right", 1);
		// Placed at the same points as SpecialSpawn1 (0.5, -14) and SpecialSpawn2 (-2.5, 29); the
		// slinger's heading of 180 matches SpecialSpawn2's rotation.
		Electrician(0.5f, -14, card, false);
		Slinger(-2.5f, 29, card, missile, false);
		Obj("SlingShotRange1", -1, 0, -4);
		Obj("SlingShotRange2", -1, 0, 4);

		GameObject pauseBtn = Button("PauseBTN", 103.7f, 2.3f);
		// At z -3 the guide is behind ButtonCamera (z -1.5), out of its view until Animate brings
		// it to z 0 while the GameOver clip plays.
		GameObject guideRoot = Obj("GameOverGuide", 100, 0.3f, -3);
		Rend(guideRoot, "GameOverBack");
		Clips(guideRoot, "GameOver", 1);
		// At local z -0.1 the buttons sit just in front of the guide's backing.
		GameObject retry = Button("GameOverRetry", -1.2f, -1.2f, -0.1f, guideRoot);
		GameObject quitBtn = Button("GameOverQuit", 1.2f, -1.2f, -0.1f, guideRoot);
		GameObject goScore = Obj("GameOverScore", 0, 0.8f, -0.1f, guideRoot);
		goScore.AddComponent<TextMesh>();
		GameObject high = Obj("HighScore", 0, 0.3f, -0.1f, guideRoot);
		high.AddComponent<TextMesh>();
		// Shows the best Score.score seen so far.
		high.AddComponent<HighScore_Number>();
		GameObject countDown = Obj("CountDownNumber", 0, 0, -0.1f, guideRoot);
		countDown.AddComponent<TextMesh>();
		var over = guideRoot.AddComponent<GameOverMenu>();
		over.LoadingLevel = "street";
		over.RetryBTN = retry.transform;
		over.QuitBTN = quitBtn.transform;
		over.GameOverGuide = guideRoot.transform;
		over.RetryDownTexture = Tex("RetryDown");
		over.RetryUpTexture = Tex("RetryUp");
		over.RetryBackDrop = Tex("RetryBackDrop");
		over.RetryActiveBack = Tex("RetryActiveBack");
		over.QuitDownTexture = Tex("QuitDown");
		over.QuitUpTexture = Tex("QuitUp");
		// Start the two game-over buttons on their Up textures, as with the start scene's buttons.
		retry.transform.renderer.sharedMaterial.mainTexture = over.RetryUpTexture;
		quitBtn.transform.renderer.sharedMaterial.mainTexture = over.QuitUpTexture;
		over.GameOverScore = goScore.transform;
		over.HighScore = high.transform;
		over.CountDownNumber = countDown.transform;
		over.HitPoint = hitPoint.transform;
		over.Camera = cam;
		timer.JoyStick = joy.transform;
		timer.PoopBTN = poopBtn.transform;
		timer.PauseBTN = pauseBtn.transform;
		timer.ScoreBack = scoreBack.transform;
		timer.NukePoopBTN = nuke.transform;
		timer.RapidPoopBTN = rapid.transform;
		timer.GameOverGuide = guideRoot.transform;

		GameObject pom = Obj("POM", 103.7f, 0.5f, 0);
		GameObject liquid = Obj("POMLiquid", 0, 0, 0, pom);
		var meter = pom.AddComponent<POMControl>();
		// A static field, so this one assignment holds for every POMControl; it must come before
		// Drain is worked out below.
		POMControl.subtract = 0.005f;
		meter.Liquid = liquid.transform;
		// Must be set before the next line reads it. With these values Drain is 100 × 0.005 / 2 /
		// 0.255 ≈ 0.98 a second, so POWER falls from 100 to 0 in about 102 s of game time.
		meter.MaxLiquid = 0.255f;
		// The power runs out when the gauge does: it loses subtract / 2 of MaxLiquid a second.
		pom.AddComponent<POM_script>().Drain = 100 * POMControl.subtract / 2 / meter.MaxLiquid;
		meter.LightGreen = new Material { name = "LightGreen" };
		meter.LightOff = new Material { name = "LightOff" };
		var lights = new Transform[7];
		for (int i = 0; i < 7; i++) {
			// Seven lights from y 0.6 down to -0.6 in steps of 0.2 (i = 6 gives 0.6 - 1.2).
			GameObject light = Obj("POMLight" + (i + 1), 0, 0.6f - 0.2f * i, -0.05f, pom);
			Rend(light);
			lights[i] = light.transform;
		}
		meter.Light1 = lights[0]; meter.Light2 = lights[1]; meter.Light3 = lights[2]; meter.Light4 = lights[3];
		meter.Light5 = lights[4]; meter.Light6 = lights[5]; meter.Light7 = lights[6];
		meter.GameOverGuide = guideRoot.transform;
		meter.JoyStick = joy.transform;
		meter.ScoreBack = scoreBack.transform;
		meter.PoopBTN = poopBtn.transform;
		meter.POMCover = pom.transform;
		meter.POMLiquid = liquid.transform;
		meter.PauseBTN = pauseBtn.transform;
		GameObject pomGui = Obj("POM_GUI", 0, 0, 0);
		pomGui.AddComponent<GUITexture>();
		var bands = pomGui.AddComponent<POM_GUI>();
		// Fills every public Texture2D field of POM_GUI with a texture named after that field, so
		// a new field of that type is filled without a line here and Show reports the field name.
		foreach (var field in typeof(POM_GUI).GetFields().Where(f => f.FieldType == typeof(Texture2D))) field.SetValue(bands, Tex(field.Name));
		bands.GOBack = Obj("GOBack", 0, 0, -3).transform;
		bands.GOBack_Spawn = Obj("GOBack_Spawn", 100, 0, 0).transform;
		bands.GOScore_Spawn = Obj("GOScore_Spawn", 100, 1, 0).transform;
		bands.score = scoreBack.transform;
		Obj("quit", 0, 0, 0).AddComponent<quit>().bird = bird.transform;

		GameObject music = Obj("ThemeMusic", 0, 0, 0);
		// Music starts as soon as the level is built.
		music.AddComponent<AudioSource>().Play();
		// At z -5 the pause menu is also behind ButtonCamera, and its buttons hang off it at local
		// offsets.
		GameObject menu = Obj("PauseMenu", 100, 0, -5);
		Rend(menu, "PauseBack");
		GameObject playBtn = Button("PausePlay", -1.2f, 0, 0, menu);
		GameObject retryBtn = Button("PauseRetry", 0, 0, 0, menu);
		GameObject quitPause = Button("PauseQuit", 1.2f, 0, 0, menu);
		var pause = menu.AddComponent<PauseScript>();
		pause.HitPoint = hitPoint.transform;
		pause.LoadingLevel = "street";
		pause.PlayBTN = playBtn.transform;
		pause.RetryBTN = retryBtn.transform;
		pause.QuitBTN = quitPause.transform;
		pause.PauseBTN = pauseBtn.transform;
		pause.PauseUpTexture = Tex("PauseBTNUp");
		pause.PauseDownTexture = Tex("PauseBTNDown");
		pause.PlayUpTexture = Tex("PausePlayUp");
		pause.PlayDownTexture = Tex("PausePlayDown");
		pause.RetryUpTexture = Tex("PauseRetryUp");
		pause.RetryDownTexture = Tex("PauseRetryDown");
		pause.QuitUpTexture = Tex("PauseQuitUp");
		pause.QuitDownTexture = Tex("PauseQuitDown");
		pause.Joystick = joy.transform;
		pause.PoopBTN = poopBtn.transform;
		pause.GameSpeed = 1;
		pause.PauseOnCam = -0.5f;
		pause.Camera = cam;
		pause.ThemeMusic = music.transform;

		GameObject clock = Obj("TimeSpeed", 100, 1.8f, 0);
		Clips(clock, "clock speed inc ani", 0.5f);
		var passed = Obj("TimePassed", 0, 0, 0).AddComponent<TimePassed>();
		passed.TimeSpeed = clock.transform;
		passed.Special_Person1 = electricianPrefab.transform;
		passed.Special_Person2 = slingerPrefab.transform;
		// SpecialSpawn1 and SpecialSpawn2 match the positions of the specials built at load.
		passed.SpecialSpawn1 = Obj("SpecialSpawn1", 0.5f, 0, -14).transform;
		GameObject spawn2 = Obj("SpecialSpawn2", -2.5f, 0, 29);
		spawn2.transform.rotation = Quaternion.Euler(0, 180, 0);
		passed.SpecialSpawn2 = spawn2.transform;
		Obj("Score", 0, 0, 0).AddComponent<Score>();
		Obj("SaveGameMaster", 0, 0, 0).AddComponent<SaveGameMaster>();
		GameObject birdRef = Obj("birdRef", -2.5f, 1.35f, 0);
		// The main camera follows birdRef, which starts at the bird's x and height.
		birdRef.AddComponent<birdRef>().bird = bird.transform;
		Obj("aimer", -2.5f, 1.35f, 0).AddComponent<aimer_script>().bird = bird.transform;
		Obj("aimer_proxy", -2.5f, 0, 0).AddComponent<aimer_proxy>().bird = bird.transform;
		var follow = main.gameObject.AddComponent<SmoothFollow2D>();
		follow.target = birdRef.transform;
	}

	static void Menu() {
		GameObject go = Cam("Main Camera", 0, 0, -10, 5, true).gameObject;
		go.AddComponent<MenuController>();
		Obj("SaveGameMaster", 0, 0, 0).AddComponent<SaveGameMaster>();
	}

	static void Pego() {
		Cam("Main Camera", 0, 0, -10, 5, true);
		GameObject chip = Engine.Prefab(Obj("Chip", 0, 0, 0));
		chip.tag = "Chip";
		chip.AddComponent<Rigidbody>();
		Box(chip, 0.4f, 0.1f, 0.4f);
		Rend(chip, "Chip");
		GameObject board = Obj("Board", 0, 0, 0);
		// Layer 8 is given to the board alone in these scenes.
		board.layer = 8;
		Box(board, 10, 8, 0.2f);
		Rend(board, "Board");
		board.AddComponent<ChipPlacer>().chipPrefab = chip;
		GameObject text = Obj("ScoreText", 0, 4.5f, -0.2f);
		text.AddComponent<TextMesh>().text = "0";
		var particles = Obj("Particles", 0, 0, 0).AddComponent<ParticleEmitter>();
		int[] points = { 10, 20, 50, 20, 10 };
		for (int i = 0; i < points.Length; i++) {
			// Slots are named by their points, so two pairs share "10" and "20" and Host.Find
			// returns the first active one of a name. x = -4 + 2i gives -4, -2, 0, 2, 4; with
			// width 2 they tile x -5 to 5, the board's width.
			GameObject slot = Obj(points[i].ToString(), -4 + 2 * i, -4.5f, 0);
			Box(slot, 2, 1, 2, true);
			var score = slot.AddComponent<ScoreSlot>();
			score.scoreText = text.GetComponent<TextMesh>();
			score.particles = particles;
		}
		Obj("SaveButton", 3.5f, 4.5f, 0).AddComponent<SaveButton>();
		GameObject fps = Obj("FPSTest", 0, 0, 0);
		fps.AddComponent<GUIText>();
		fps.AddComponent<FPSTest>();
		Obj("SaveGameMaster", 0, 0, 0).AddComponent<SaveGameMaster>();
	}

	/// <summary>The small scripts that no level of the game holds: the tilt ball and the displays.</summary>
	static void Extras() {
		Cam("Main Camera", 0, 0, -10, 5, true);
		GameObject ball = Obj("Ball", 0, 0, 0);
		Box(ball, 1, 1, 1);
		ball.AddComponent<RollABall>().speed = 500;
		ball.GetComponent<Rigidbody>().useGravity = false;
		GameObject size = Obj("ScreenSize", 0, 0, 0);
		size.AddComponent<GUIText>();
		size.AddComponent<ScreenSize>();
		// Where TestGUI draws its texture.
		var gui = Obj("TestGUI", 6.25f, -3.25f, 0).AddComponent<TestGUI>();
		// The texture shown starts as the Up one.
		gui.PoopGUI = gui.PoopGUI_Up = Tex("PoopGUI_Up");
		gui.PoopGUI_Down = Tex("PoopGUI_Down");
		GameObject whole = Obj("Flipper", 3, 3, 0);
		Clips(whole, "flip1", 0.5f, "flip2", 0.5f);
		GameObject a = Obj("am", -3, 3, 0);
		Box(a, 1, 1, 1);
		a.AddComponent<am>().whole = whole.transform;
		GameObject t = Obj("test", -3, -3, 0);
		Box(t, 1, 1, 1);
		t.AddComponent<test>().whole = whole.transform;
		Obj("TokenCounter", 0, 0, 0).AddComponent<TokenCounter>();
		GameObject avoid = Obj("ae", 3, -3, 0);
		// Turned 90 about y.
		avoid.transform.rotation = Quaternion.Euler(0, 90, 0);
		avoid.AddComponent<ae>();
	}

	/// <summary>What the scenes' animations would move: the game-over guide comes forward, the sling
	/// bone swings past its mark during the slingshot clip.</summary>
	public static void Animate() {
		// Runs over every object each frame; what it sets is seen by the next step's scripts and
		// by Host.Report.
		foreach (GameObject go in Engine.Objects()) {
			Animation a = go.GetComponent<Animation>();
			// Only while z is below 0, so the guide snaps once to z 0 and then stays there.
			if (a && a.IsPlaying("GameOver") && go.transform.localPosition.z < 0) {
				Vector3 p = go.transform.localPosition;
				p.z = 0;
				go.transform.localPosition = p;
			}
			var fire = go.GetComponent<SlingShotFire>();
			// Each SlingShotFire in these scenes is on a SlingBone, whose parent is the slinger
			// holding the "slingshot" clip.
			if (fire && fire.transform.parent != null) {
				AnimationState clip = fire.transform.parent.animation["slingshot"];
				Vector3 bone = fire.transform.localPosition;
				// The bone goes from 0.1 behind the mark to 0.1 past it over the clip: with the
				// mark at z 0.3, it sits at 0.2 when the clip is off, 0.3 at half the clip's
				// length and 0.4 at its end.
				bone.z = fire.Slingmark.localPosition.z - 0.1f + (clip.enabled ? 0.2f * clip.time / clip.length : 0);
				fire.transform.localPosition = bone;
			}
		}
	}
}
