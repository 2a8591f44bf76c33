// The three scenes of the game, built in code from the project's own components: only the objects,
// names, children and inspector values that the scripts look up or use. Art is blank: textures and
// materials are empty, clips only have a length.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandIn;

public static class Scenes
{
	public static void Register()
	{
		// Clearing first keeps a second Register from adding duplicates, and scene indices follow
		// insertion order: 0 Start, 1 Menu, 2 Game.
		Engine.Scenes.Clear();
		Engine.Scenes.Add(new KeyValuePair<string, Action>(gameResources.Start, Start));
		Engine.Scenes.Add(new KeyValuePair<string, Action>(gameResources.GameMenu, Menu));
		Engine.Scenes.Add(new KeyValuePair<string, Action>(gameResources.GamePlay, Game));
	}

	// ------------------------------------------------------------ helpers
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// The position is local, and it is set after parenting so it is relative to the parent.
		go.transform.localPosition = new Vector3(x, y, z);
		go.active = active;
		if (tag != null) go.tag = tag;
		return go;
	}

	static GameObject Prefab(string name) => Engine.Prefab(name);

	static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		// The setter runs on the component just added, before the caller gets it back.
		set?.Invoke(c);
		return c;
	}

	static Animation Clips(GameObject go, float length, params string[] names)
	{
		// Automatic play is off and every clip has the same length. The Capsule turns automatic
		// play back on after this.
		Animation a = Add<Animation>(go, x => x.playAutomatically = false);
		foreach (string n in names) a.AddClip(new AnimationClip(n, length), n);
		return a;
	}

	/// <summary>
	/// Only y and z of the center can be given; x is always 0.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 size, bool trigger, float cy = 0, float cz = 0) =>
		Add<BoxCollider>(go, b => { b.size = size; b.isTrigger = trigger; b.center = new Vector3(0, cy, cz); });

	static UILabel Label(GameObject go) { Add<UIText>(go); return Add<UILabel>(go); }

	/// <summary>
	/// This one blank texture is shared by every component that needs a texture.
	/// </summary>
	static readonly Texture2D blank = new Texture2D { name = "blank" };

	/// <summary>The AudioController with one child AudioSource for each sound; names after "|" loop.</summary>
	static GameObject Sounds(string once, string loops)
	{
		GameObject audio = Obj("AudioController");
		Add<AudioController>(audio);
		// One-shot sounds get 0.5-long clips, and looping ones get 1-long clips with loop on.
		foreach (string n in once.Split(' ')) Add<AudioSource>(Obj(n, audio), s => s.clip = new AudioClip(n, 0.5f));
		foreach (string n in loops.Split(' ')) Add<AudioSource>(Obj(n, audio), s => { s.clip = new AudioClip(n, 1f); s.loop = true; });
		return audio;
	}

	/// <summary>The objects that last through scene loads, made by the first scene that needs them.</summary>
	static void Persistent()
	{
		// Each object is made only when none with its name is found, so every scene can call this
		// without making a second copy.
		if (!GameObject.Find("gameResources")) Add<gameResources>(Obj("gameResources"));
		if (!GameObject.Find("Readfile")) Add<readFile>(Obj("Readfile"));
	}

	static GameObject Facebook(GameObject shareTarget)
	{
		GameObject fb = Obj("FacebookSNSListener");
		// The share target is the Menu object in the menu scene and the UI object in the game.
		Add<FacebookSNSListener>(fb, f => f.shareTarget = shareTarget);
		return fb;
	}

	// ------------------------------------------------------------ 0: Start, the splash
	static void Start()
	{
		Persistent();
		Sounds("LogoSFX", "");
		GameObject ui = Obj("UI");
		// FadeIn, Logo and FadeOut start inactive, and UIStart only holds their transforms.
		GameObject fadeIn = Obj("FadeIn", ui, active: false);
		Add<Fading>(fadeIn, f => { f.fadeType = FadeType.fade_in; f.rate = 2; f.theTexture = blank; });
		GameObject logo = Obj("Logo", ui, active: false);
		Add<IntroUI>(logo, i => i.theTexture = blank);
		Add<HalfAlpha>(logo);
		Add<Temporary>(logo);
		GameObject fadeOut = Obj("FadeOut", ui, active: false);
		Add<Fading>(fadeOut, f => { f.fadeType = FadeType.fade_out; f.rate = 2; f.theTexture = blank; });
		Add<UIStart>(ui, s => { s.fadeIn = fadeIn.transform; s.logo = logo.transform; s.fadeOut = fadeOut.transform; });

		GameObject altator = Obj("LogoFade");
		GameObject background = Obj("Background", altator);
		Add<fadeInOutAltator>(altator, a => { a.theTexture = blank; a.background = background; a.fadeIn = fadeIn; });
	}

	// ------------------------------------------------------------ 1: Menu
	static void Menu()
	{
		Persistent();
		Sounds("GearSFX buttonSFX LoadBarSFX menuUpAndDownSFX ColisionSFX", "menuMusic gearMusic");
		GameObject menu = Obj("Menu");
		GameObject camera = Obj("Camera", menu);
		UICamera uiCamera = Add<UICamera>(camera);
		GameObject gameUI = Obj("GameUI", Obj("Anchor", camera));

		// The front page, and the panel holder that slides up over it.
		GameObject newMainMenu = Obj("NewMainMenu", gameUI);
		GameObject mainMenu = Obj("MainMenu", gameUI);
		Clips(mainMenu, 0.5f, "UP_UI", "Down_UI", "Left");
		// Each panel camera is a disabled Camera under Menu, named for its panel.
		Func<string, Camera> panelCamera = n => Add<Camera>(Obj(n, menu), c => c.enabled = false);
		Camera storeCamera = panelCamera("StoreCamera"), coinCamera = panelCamera("CoinCamera"),
			statsCamera = panelCamera("StatsCamera"), achievementsCamera = panelCamera("AchievementsCamera");

		GameObject options = Obj("Options", mainMenu);
		GameObject btns = Obj("Btns", options);
		GameObject fbButton = Obj("Facebook", btns);
		GameObject fbLabel = Obj("Label", fbButton);
		UILocalize fbText = Add<UILocalize>(fbLabel);
		Add<UILabel>(fbLabel);
		Add<SendMessageInClick>(fbButton);
		Add<FBSetting>(fbButton, f => f.fbTxt = fbText);
		Obj("Music", mainMenu, active: false);
		Obj("Language", mainMenu, active: false);

		GameObject about = Obj("About", mainMenu, active: false);
		Add<Back>(Obj("Back", about));
		GameObject title = Obj("Title", about);
		Add<TextMesh>(title);
		Add<Fix3dTextJS>(title, f => f.text = "حول اللعبة 2014");
		GameObject subtitle = Obj("Subtitle", about);
		Add<GUIText>(subtitle);
		Add<FixGUITextJS>(subtitle, f => { f.text = "عُلَمَاء 3"; f.tashkeel = false; f.hinduNumbers = false; });

		GameObject coin = Obj("Coin", mainMenu, active: false);
		Add<ScrollCamera>(coin, s => s.cam = coinCamera);
		GameObject freeAtoms = Obj("FreeAtoms", coin);
		Add<AdsOffer>(coin, a => a.freeAtoms = freeAtoms);
		GameObject store = Obj("Store", mainMenu, active: false);
		Add<ScrollCamera>(store, s => s.cam = storeCamera);
		GameObject achievements = Obj("Achievements", mainMenu, active: false);
		Add<ScrollCamera>(achievements, s => s.cam = achievementsCamera);
		Add<Achievements>(achievements);
		GameObject shareOnFB = Obj("ShareOnFB", achievements), shareFBAtoms = Obj("ShareFBAtoms", achievements);
		GameObject stats = Obj("Stats", mainMenu, active: false);
		Add<ScrollCamera>(stats, s => s.cam = statsCamera);
		// Nested calls run from the outermost object in, giving the path
		// Stats/Content/Inner/StatsPanel/Label.
		Label(Obj("Label", Obj("StatsPanel", Obj("Inner", Obj("Content", stats)))));
		// Readfile is found by name, so Persistent must have run at the top of this method.
		Add<UIStats>(stats, s => s.readFile = GameObject.Find("Readfile").transform);

		// The loading screen: world and character pages, then the bar.
		GameObject loading = Obj("Loading", gameUI, active: false);
		Clips(loading, 0.5f, "Left");
		Add<Scratch>(loading, s => s.duration = 1);
		GameObject bar = Obj("Bar", loading);
		// The percent label sits on the Bar child and is added inside the LoadingBar setter.
		Add<LoadingBar>(loading, l => { l.bar = bar.transform; l.percent = Add<UILabel>(bar); });
		GameObject worlds = Obj("Worlds", loading);
		foreach (string world in new[] { "World2", "World3" })
		{
			// Each world entry has a "lock" child beside its HoverColor and CheckLock.
			GameObject entry = Obj(world, worlds);
			Obj("lock", entry);
			Add<HoverColor>(entry);
			Add<CheckLock>(entry);
		}

		GameObject menuLabel = Obj("MenuLabel", gameUI, active: false);
		GameObject transparent = Obj("Transparent", gameUI, active: false);
		GameObject coinUI = Obj("CoinUI", gameUI);
		GameObject prompt = Obj("Prompt", gameUI, active: false);
		GameObject message = Obj("Message", prompt);
		UILocalize promptText = Add<UILocalize>(message);
		Add<UILabel>(message);
		Add<facebookPrompt>(prompt, p => p.message = promptText);
		GameObject exit = Obj("Exit", gameUI, active: false);
		GameObject fadeIn = Obj("FadeIn", gameUI, active: false);
		Add<Fading>(fadeIn, f => { f.fadeType = FadeType.fade_in; f.rate = 1; f.theTexture = blank; });
		// FadeOut comes from Engine.Prefab rather than the scene tree, and it carries the fadeOut
		// component.
		GameObject fadeOut = Prefab("FadeOut");
		Add<fadeOut>(fadeOut, f => f.theTexture = blank);

		// The intro: capsule, gear and arms, and the movie with its skip.
		Animation capsule = Clips(Obj("Capsule", menu), 2, "Open");
		// The capsule's 2-long "Open" clip is the only one set to play by itself.
		capsule.playAutomatically = true;
		GameObject arms = Obj("Arms", menu);
		// Gear sits under Arms, and each arm gets two 1-long clips named after it.
		Animation gear = Clips(Obj("Gear", arms), 1, "Gear0", "Gear1");
		Add<ArmsAnimation>(arms, a =>
		{
			a.Gear = gear;
			a.animationTarget = new[] { Clips(Obj("Arm1", arms), 1, "Arm1_Anim1", "Arm1_Anim2"), Clips(Obj("Arm2", arms), 1, "Arm2_Anim1", "Arm2_Anim2") };
		});
		GameObject play = Obj("Play", newMainMenu);
		Add<MessageUI>(play, m => { m.target = menu.transform; m.trans = new[] { arms.transform }; });
		GameObject tip = Obj("Tip", newMainMenu);
		GameObject tipText = Obj("Text", tip);
		Add<DisableObject>(tipText);
		Add<WaitSeconds>(tip, w => w.objs = new[] { tipText.transform });

		// SwitchScene gathers objects and cameras made above, so it has to be added after all of
		// them exist.
		SwitchScene switchScene = Add<SwitchScene>(menu, s =>
		{
			s.fadeIn = fadeIn.transform; s.fadeOut = fadeOut.transform;
			s.MenuLabel = menuLabel; s.Transparent = transparent; s.CoinUI = coinUI;
			s.StoreCamera = storeCamera; s.CoinCamera = coinCamera; s.StatsCamera = statsCamera; s.AchievementsCamera = achievementsCamera;
			s.ShareOnFB = shareOnFB; s.ShareFBAtoms = shareFBAtoms; s.promptScreen = prompt; s.exitScreen = exit;
			s.Capsule = capsule;
		});
		Add<MenuGear>(menu, g => g.gear = gear.gameObject);
		GameObject intro = Obj("Intro", menu);
		GameObject introBar = Obj("IntroBar", intro, active: false);
		Add<movie>(intro, m => { m.introBar = introBar; m.uiCamera = uiCamera; });
		// IntroLoading is handed the SwitchScene component, not its object.
		Add<IntroLoading>(intro, i => i.menu = switchScene);

		Facebook(menu);
		GameObject hack = Obj("Hack");
		// Cheat starts inactive under Hack, and Hack holds its transform.
		GameObject cheat = Obj("Cheat", hack, active: false);
		Add<Hack>(hack, h => h.Cheat = cheat.transform);
	}

	// ------------------------------------------------------------ 2: GamePlayLowPolygons
	static void Game()
	{
		Persistent();
		Sounds("LevelArrivalSFX gateSFX atomicSFX recuperationSFX powerupSFX hitWoodSFX hitRockSFX BlackMatterSFX hitProfSFX bladesSFX stoneSFX buttonSFX jumpSFX JumpProfSFX LandSFX fallSFX",
			"gameMusic airSFX fireSFX iceSFX monsterSFX SlideSFX runSFX runRockSFX");
		Add<Mission>(Obj("mission"));

		// The professor, his three skeletons and what follows him.
		GameObject prof = Obj("professor");
		// The controller's center is one unit up.
		Add<CharacterController>(prof, c => c.center = Vector3.up);
		string[] profClips = { "Run1", "Run2", "Slide", "wakeup", "Jump1", "Jump2", "dead" };
		// All three skeletons start inactive with 0.8-long clips. The first has a rig child, and
		// the other two have ProfesorBone_01.
		GameObject skeleton1 = Obj("Professor1_Skeleton", prof, active: false);
		Clips(skeleton1, 0.8f, profClips);
		Obj("profesor_rig_ok:global_anim", skeleton1);
		for (int i = 2; i <= 3; i++)
		{
			GameObject s = Obj("Professor" + i + "_Skeleton", prof, active: false);
			Clips(s, 0.8f, profClips);
			Obj("ProfesorBone_01", s);
		}
		// Offsets are relative to the professor: cameraTarget is 1 up, GateView is 3 down and 12
		// ahead, and QEnemy and pos1 are 8 behind.
		GameObject cameraTarget = Obj("cameraTarget", prof, y: 1);
		GameObject gateView = Obj("GateView", prof, y: -3, z: 12);
		GameObject qEnemy = Obj("QEnemy", prof, z: -8);
		GameObject pos1 = Obj("pos1", prof, z: -8), pos2 = Obj("pos2", prof, z: -3), pos3 = Obj("pos3", prof, z: -0.5f);
		// The enemy's 1×2×1 trigger starts disabled, and the object is tagged BLACKMATTER.
		BoxCollider enemyBox = Box(qEnemy, new Vector3(1, 2, 1), true);
		enemyBox.enabled = false;
		qEnemy.tag = "BLACKMATTER";
		Add<EnemyAI>(qEnemy, e =>
		{
			// endMarker begins at pos1, the same spot as QEnemy.
			e.pos1 = pos1; e.pos2 = pos2; e.pos3 = pos3; e.endMarker = pos1;
			e.child1 = Obj("Hand1", qEnemy, active: false); e.child2 = Obj("Hand2", qEnemy, active: false);
		});
		GameObject collideCoin = Obj("CollideCoin", prof, active: false);
		// The coin collector is a large inactive trigger, 8 wide, with a kinematic Rigidbody.
		Box(collideCoin, new Vector3(8, 12, 12), true);
		Add<Rigidbody>(collideCoin, r => r.isKinematic = true);
		Add<Element_Collider>(collideCoin, e => e.target = prof);
		// The cleaner trigger is 20 wide and 10 behind the professor.
		GameObject coinCleaner = Obj("CoinCleaner", prof, z: -10);
		Box(coinCleaner, new Vector3(20, 10, 1), true);
		Add<Rigidbody>(coinCleaner, r => r.isKinematic = true);
		Add<ObjectDestroyer>(coinCleaner);
		GameObject ring = Obj("Ring", active: false);
		Func<string, ParticleEmitter> emitter = n => Add<ParticleEmitter>(Obj(n, prof));
		ParticleEmitter explosion = emitter("Explosion");
		Add<MeshRenderer>(explosion.gameObject);
		GameObject particles = Obj("particles");
		foreach (string p in new[] { "fog1_effect1", "fog2_effect1", "sand_effect", "snow1_effect1", "snow2_effect1", "star1_effect1", "star2_effect1" })
			Obj(p, particles, active: false);
		Func<string, SkinnedMeshRenderer> cloth = n => Add<SkinnedMeshRenderer>(Obj(n, prof));
		// A missed fork sends him to profWayPoint, always ahead of him, so he runs straight on.
		WayPoint ahead = Add<WayPoint>(Obj("profWayPoint", prof, z: 10), w => w.nextWayPoint = new Transform[0]);
		Add<TapControl>(prof, t => { t.jumpSpeed = 20; t.particles = particles.transform; t.QEnemy = qEnemy.transform; t.profWayPoint = ahead.transform; });
		Add<AnimationController>(prof, a =>
		{
			a.Smoke1 = emitter("Smoke").gameObject; a.slideEffect = emitter("SlideEffect").gameObject;
			a.explosion = explosion; a.ring = ring;
		});
		Add<Player>(prof, p =>
		{
			p.bulkParticle = emitter("Bulk"); p.coinParticle = emitter("CoinParticle"); p.spark = emitter("Spark");
			p.materials = new[] { new Material("Cloth"), new Material("ClothObstacle"), new Material("ClothElectron"), new Material("ClothCoin") };
			p.ballEffect = Obj("BallEffect", prof, active: false);
			p.profCloth1 = cloth("Cloth1"); p.profCloth2 = cloth("Cloth2");
			p.blood = Add<ParticleSystem>(Obj("Blood", prof)); p.CoinSystem = Add<ParticleSystem>(Obj("CoinSystem", prof));
			p.collideCoin = collideCoin.transform; p.QEnemy = qEnemy.transform;
		});

		// The camera flies in from behind until SmoothFollow takes over.
		GameObject rig = Obj("CameraRig");
		GameObject mainCamera = Obj("Main Camera", rig, y: 12, z: -70, tag: "MainCamera");
		Add<Camera>(mainCamera);
		Skybox sky = Add<Skybox>(mainCamera);
		// target1 is cameraTarget, target2 is GateView, and height is 6.
		Add<SmoothFollow>(mainCamera, s => { s.target1 = cameraTarget.transform; s.target2 = gateView.transform; s.height = 6; s.enabled = false; });
		Add<MotionBlur>(mainCamera);
		Add<AnimateCamera>(rig, a => a.move_Camera = true);

		GameObject environment = Obj("Environment");
		// GameUI reads Camera.mainCamera and the skeletons by name, so the tagged Main Camera and
		// the professor must be built first.
		GameObject ui = GameUI(prof, environment);
		// The pool's object is the Coin prefab.
		Add<ObjectPooler>(Obj("CoinPool"), o => o.pooledObject = CoinPrefab());
		Facebook(ui);
		GameObject monster = Obj("Monster", active: false);
		// The monster starts inactive, with one "run" clip, and chases the professor.
		Add<MonsterAI>(monster, m => { m.animationTarget = Clips(monster, 1, "run"); m.currentAnim = "run"; m.Target = prof.transform; });

		// The track: block prefabs, air blocks, power-ups and the world gate.
		Obj(gameResources.Blocks, environment);
		Obj(gameResources.Air_Blocks, environment);
		Obj(gameResources.Coins, environment);
		Func<string, string, Transform> powerUp = (n, tag) =>
		{
			// Each power-up is inactive, tagged with its own name, and has a unit-cube trigger.
			GameObject p = Obj(n, active: false, tag: tag);
			Box(p, Vector3.one, true);
			return p.transform;
		};
		// The gate is a 20×20 trigger tagged GateStart.
		GameObject gate = Obj("DimensionParticle", active: false, tag: "GateStart");
		Box(gate, new Vector3(20, 20, 1), true);
		Add<Environment>(environment, e =>
		{
			// Slot Length-2 starts a run after the tutorial, so the monster block, which has no obstacle, is there.
			e.easyBlocks = new[] { GateBlock("E_Gate"), Block("E_Block_01", obstacle: true, zones: new[] { "StartRock", "EndRock" }),
				Block("E_Block_02", bar: true, zones: new[] { "Jump2", "StoneSFX" }), Block("E_Block_15", monster: true, zones: new[] { "Camera_Slide", "BladesSFX" }), TrainingBlock() };
			e.hardBlocks = new[] { GateBlock("H_Gate"), Block("H_Block_01", obstacle: true), Block("H_Block_02", bar: true), Block("H_Block_07", monster: true) };
			// No medium blocks are given, so this array is empty.
			e.mediumBlocks = new Transform[0];
			e.currentAirBlocks = new[] { AirBlock("AirBlock1"), AirBlock("AirBlock2") };
			e.ring = Obj("GateRing", active: false);
			e.HeightCurve = 5;
			e.Monster = monster.transform;
			e.skyBox = sky;
			// There are four sky materials, one per element.
			e.skyBox_Material = new[] { new Material("SkyAir"), new Material("SkyFire"), new Material("SkyIce"), new Material("SkyWood") };
			e.powerUp_Element_1 = powerUp("PowerUpCoin", "PowerUpCoin");
			e.powerUp_Element_2 = powerUp("PowerUpNotFall", "PowerUpNotFall");
			e.powerUp_Element_3 = powerUp("PowerUpObstacle", "PowerUpObstacle");
			e.powerUp_Effect = Obj("PowerUpEffect", active: false).transform;
			e.DimensionParticle = gate.transform;
		});
	}

	/// <summary>The UI tree that UIScript walks, with the panels it slides and their labels.</summary>
	static GameObject GameUI(GameObject prof, GameObject environment)
	{
		GameObject ui = Obj("UI");
		// If Screen.height is 800, the scale is 0.0025, so the full screen height spans 2 units.
		ui.transform.localScale = Vector3.one * (2f / Screen.height);
		GameObject anchor = Obj("Anchor", Obj("Camera", ui));
		// Panels start inactive and half a screen below the anchor, at y = -400 for a height of
		// 800.
		float hidden = -Screen.height / 2f;
		Func<string, GameObject> panel = n => Obj(n, anchor, y: hidden, active: false);

		GameObject gameMenu = panel("GameMenu");
		Label(Obj("CurrentMission", gameMenu));
		GameObject death = panel("Death_UI");
		GameObject cause = Obj("typeOfDeath", death);
		// The three death causes start inactive under typeOfDeath.
		foreach (string c in new[] { "Hole", "Obstacle", "Nothing" }) Obj(c, cause, active: false);
		GameObject bars = Obj("Bar", death);
		Label(Obj("Score", Obj("bar1", bars)));
		Label(Obj("Atomic Molecules", Obj("bar2", bars)));
		Label(Obj("Distance", Obj("bar3", bars)));
		Obj("Buttons", death);
		GameObject missions = panel("Missions_UI");
		Label(Obj("mission", missions));
		panel("RestartGame");
		panel("QuitGame");
		GameObject watchAds = panel("WatchAds");
		Add<WatchAds>(watchAds, w => { w.adsButton = Obj("WatchVideo", watchAds); w.reAtomizeButton = Obj("ReAtomize", watchAds); });
		GameObject countDown = Obj("CountDown", anchor, active: false);
		Label(countDown);
		Add<CountDown>(countDown);

		GameObject gameUI = Obj("GameUI", anchor);
		GameObject pauseButton = Obj("Button", Obj("Bottom_UI", gameUI));
		Obj("play", pauseButton);
		Obj("pause", pauseButton, active: false);
		Obj("Meters", gameUI);
		GameObject group = Obj("Group", gameUI);
		foreach (string n in new[] { "Jump", "Speed", "Second", "Short" }) Label(Obj(n, group));
		GameObject up = Obj("Up_UI", gameUI);
		Label(Obj("AtomicMolecules", up));
		Label(Obj("Meter", up));
		GameObject debug = Obj("Debug", up);
		// Debug and Danger each hold a child of the same name. The inner Danger starts inactive
		// while Safe is active.
		Obj("Debug", debug);
		Obj("Run", debug, active: false);
		GameObject danger = Obj("Danger", up);
		Obj("Danger", danger, active: false);
		Obj("Safe", danger);
		GameObject fadeIn = Obj("FadeIn", anchor, active: false);
		Add<Fading>(fadeIn, f => { f.fadeType = FadeType.fade_in; f.rate = 1; f.theTexture = blank; });
		GameObject prompt = Obj("Prompt", anchor, active: false);

		// Tutorial hints, shown in turn by TrainPlayer.
		var hints = new Dictionary<string, GameObject>();
		// The hints are keyed by their own names, and all start inactive under the anchor.
		foreach (string h in new[] { "SlideInstruct1", "SlideInstruct2", "JumpInstruct1", "JumpInstruct2", "DirectInstruct", "DirectInstruct1", "DirectInstruct2", "GoodJobInstruct", "ReadyInstruct" })
			hints[h] = Obj(h, anchor, active: false);
		Add<TrainPlayer>(prof, t =>
		{
			t.SlideInstruct1 = hints["SlideInstruct1"]; t.SlideInstruct2 = hints["SlideInstruct2"];
			t.JumpInstruct1 = hints["JumpInstruct1"]; t.JumpInstruct2 = hints["JumpInstruct2"];
			t.DirectInstruct = hints["DirectInstruct"]; t.DirectInstruct1 = hints["DirectInstruct1"]; t.DirectInstruct2 = hints["DirectInstruct2"];
			t.GoodJobInstruct = hints["GoodJobInstruct"]; t.ReadyInstruct = hints["ReadyInstruct"];
		});

		Add<UIScript>(ui, u =>
		{
			u.fadeIn = fadeIn.transform;
			u.promptScreen = prompt;
			// The up and down Scratch components start disabled.
			u.UpStratch = Add<Scratch>(Obj("UpScratch", anchor), s => { s.ui_pos = UIPos.up; s.enabled = false; });
			u.DownStratch = Add<Scratch>(Obj("DownScratch", anchor), s => { s.ui_pos = UIPos.down; s.enabled = false; });
			u.ReAtomizerBtn = Obj("ReAtomizerBtn", gameUI, active: false);
			u.ElectronizerBtn = Obj("ElectronizerBtn", gameUI, active: false);
			u.PhotonizerBtn = Obj("PhotonizerBtn", gameUI, active: false);
		});
		Add<PlayerStates>(ui, p =>
		{
			p.gameObjects = new[] { prof, environment };
			p.gameAnimations = new[] { 1, 2, 3 }.Select(i => prof.transform.Find("Professor" + i + "_Skeleton").gameObject).ToArray();
			p.smoothFollow = Camera.mainCamera.GetComponent<SmoothFollow>();
		});
		// ShowFps takes the UIScript added just above.
		Add<ShowFps>(ui, s => s.uiScript = ui.GetComponent<UIScript>());
		return ui;
	}

	// ------------------------------------------------------------ prefabs
	static GameObject CoinPrefab()
	{
		GameObject coin = Prefab("Coin");
		// The Coin tag goes on the prefab together with a unit-cube trigger.
		coin.tag = "Coin";
		Box(coin, Vector3.one, true);
		Add<MeshRenderer>(coin);
		Add<RotateCoin>(coin);
		Add<CoinFollow>(coin);
		return coin;
	}

	const float Length = 60;
	// Trigger zones across the track are high enough that a jump cannot pass over them.

	/// <summary>
	/// A block of the track, 60 long from its root: ground, three lanes of waypoints, the Turn trigger
	/// that builds the next block, EndPoint 5.5 before its end, the safety collider, traps, coins and a
	/// power-up slot.
	/// </summary>
	static Transform Block(string name, bool obstacle = false, bool monster = false, bool bar = false, float length = Length, params string[] zones)
	{
		GameObject block = Prefab(name);
		GameObject ground = Obj("Block", block);
		// The bar block has a hole to jump over, from 12 to 18.
		Box(ground, new Vector3(12, 1, bar ? 12 : length), false, -0.5f, bar ? 6 : length / 2);
		if (bar) Box(Obj("Ground2", block, z: 18), new Vector3(12, 1, length - 18), false, -0.5f, (length - 18) / 2);
		Textured(ground);
		// Monster blocks get a second textured mesh, Block2, under the ground.
		if (monster) Textured(Obj("Block2", ground));
		for (int i = 0; i < zones.Length; i++)
			Box(Obj(zones[i], block, 0, 1, length * (i + 1) / (zones.Length + 1), tag: zones[i]), new Vector3(12, 20, 1), true);
		GameObject save = Obj("SaveCollider", block);
		// The safety collider is 72 long and centered at 30, so it covers z -6 to 66 and overlaps
		// 6 into each neighbor.
		Box(save, new Vector3(12, 1, length + 12), false, -0.5f, length / 2);
		// At a length of 60, Turn sits at z 45 and EndPoint at 54.5.
		GameObject turn = Obj("Turn", block, y: 1, z: length * 0.75f, tag: "Turn");
		Box(turn, new Vector3(12, 20, 1), true);
		Obj("EndPoint", block, z: length - 5.5f);
		Obj("PowerUp", block, z: length / 2);
		Add<Block>(block, b =>
		{
			Transform[] lanes = new Transform[3];
			for (int lane = 0; lane < 3; lane++)
			{
				// Lanes lie at x = -3, 0 and 3. Point "a" is at mid-block and leads to "b" at
				// length - 1, which has no next point.
				float x = (lane - 1) * 3;
				GameObject first = Obj("WayPoint" + lane + "a", block, x, 0, length / 2), last = Obj("WayPoint" + lane + "b", block, x, 0, length - 1);
				Add<WayPoint>(last, w => w.nextWayPoint = new Transform[0]);
				Add<WayPoint>(first, w => w.nextWayPoint = new[] { last.transform });
				lanes[lane] = first.transform;
			}
			for (int lane = 0; lane < 3; lane++)
				foreach (string part in new[] { "a", "b" })
				{
					WayPoint w = block.transform.Find("WayPoint" + lane + part).GetComponent<WayPoint>();
					// Neighbors link at the same point, a or b, so lane 0 has no left and lane 2
					// has no right.
					if (lane > 0) w.leftWayPoint = block.transform.Find("WayPoint" + (lane - 1) + part);
					if (lane < 2) w.rightWayPoint = block.transform.Find("WayPoint" + (lane + 1) + part);
				}
			b.LeftWayPoint = lanes[0]; b.TargetWayPoint = lanes[1]; b.RightWayPoint = lanes[2];
			GameObject traps = Obj("Traps", block, active: false);
			var list = new List<Transform>();
			foreach (float x in new[] { -3f, 3f })
			{
				// There are two traps, at x ±3 and z = 0.4·length (24 at 60), and they start
				// inactive inside the inactive Traps holder.
				GameObject trap = Obj("Trap", traps, x, 1, length * 0.4f, active: false, tag: "Trap");
				Box(trap, new Vector3(2, 2, 1), true);
				list.Add(trap.transform);
			}
			b.Traps = list.ToArray();
			if (monster)
			{
				// Monster start and end markers sit at z 4 and 16.
				b.startMonster = Obj("startMonster", block, 0, 0, 4).transform;
				b.endMonster = Obj("endMonster", block, 0, 0, 16).transform;
			}
		});
		if (obstacle || bar)
		{
			GameObject o = Obj("Obstacle", block);
			// The hit sits at 0.6·length, 36 at 60, which in a bar block is past the 12 to 18
			// hole. Bars are tagged Obstacle and move, and rocks are tagged ObstacleRock.
			GameObject hit = Obj(bar ? "Bar" : "Rock", o, 0, 1, length * 0.6f, tag: bar ? "Obstacle" : "ObstacleRock");
			Box(hit, new Vector3(2, 2, 1), true);
			if (bar) Add<moveObstacle>(hit);
		}
		// The MeshRenderer goes on the Mesh child that FadeOutBlock holds as blockMaterial.
		if (obstacle) Add<FadeOutBlock>(block, f => { f.blockMaterial = Obj("Mesh", block); Add<MeshRenderer>(f.blockMaterial); });
		GameObject coins = Obj("Coins", block);
		GameObject line = Obj("Line", coins, tag: "Line_Coins");
		// Coins in a line run from z 4 to 24 at height 1.
		Obj("start", line, 0, 1, 4);
		Obj("end", line, 0, 1, 24);
		GameObject curve = Obj("Curve", coins, tag: "Curve_Coins");
		// An arc is 10 long: its drop per coin is divided by a step that reaches zero after five pairs.
		Obj("start", curve, 0, -1, 30);
		Obj("end", curve, 0, -1, 40);
		return block.transform;
	}

	static void Textured(GameObject go)
	{
		Add<MeshRenderer>(go);
		Add<ChangeTexture>(go, c => { c.textWorld1 = new Texture[] { blank }; c.textWorld2 = new Texture[] { blank }; c.textWorld3 = new Texture[] { blank }; });
	}

	/// <summary>
	/// The block that ends a world: its gate point Change2, a bridge over the gap before it, and a fork
	/// where the middle lane splits into the right (first) and left lanes.
	/// </summary>
	static Transform GateBlock(string name)
	{
		Transform gate = Block(name);
		// Change2 is 2 in from the block's start.
		Obj("Change2", gate.gameObject, 0, 1, 2);
		// The bridge is 60 long and centered at -30, so it covers z -60 to 0, the stretch before
		// this block.
		Box(Obj("Bridge", gate.gameObject), new Vector3(12, 1, 60), false, -0.5f, -30);
		// The middle lane's "a" point loses its side links, and its next points are the right
		// lane's end first, then the left lane's.
		WayPoint fork = gate.Find("WayPoint1a").GetComponent<WayPoint>();
		fork.leftWayPoint = fork.rightWayPoint = null;
		fork.nextWayPoint = new[] { gate.Find("WayPoint2b"), gate.Find("WayPoint0b") };
		// Past the fork only the branches have ground, so going straight on is a fall.
		BoxCollider ground = gate.Find("Block").GetComponent<BoxCollider>();
		ground.size = new Vector3(12, 1, 42);
		ground.center = new Vector3(0, -0.5f, 21);
		// The 5.5-wide branches at x ±3.25 cover 0.5 to 6 on each side, from z 42 to 60. The
		// middle lane, at x 0, has no branch ground past z 42.
		foreach (float x in new[] { -3.25f, 3.25f })
			Box(Obj("Branch", gate.gameObject, x), new Vector3(5.5f, 1, 18), false, -0.5f, 51);
		return gate;
	}

	/// <summary>The long tutorial block: a hint zone for each training state in order, and air blocks brought ahead.</summary>
	static Transform TrainingBlock()
	{
		TrainState[] order = { TrainState.slide1, TrainState.slide2, TrainState.jump1, TrainState.jump2, TrainState.direct, TrainState.direct1, TrainState.direct2, TrainState.goodJob, TrainState.ready };
		// Nine states give a length of 40·11 = 440, so zones fall at 40 to 360, Turn at 330 and
		// EndPoint at 434.5.
		float length = 40 * (order.Length + 2);
		Transform block = Block("E_Training", length: length);
		for (int i = 0; i < order.Length; i++)
		{
			GameObject zone = Obj("Instruction" + i, block.gameObject, 0, 1, 40 * (i + 1), tag: "instruction");
			Box(zone, new Vector3(12, 20, 1), true);
			// Copying into a local per loop pass gives each BlockTrain setter its own state.
			TrainState state = order[i];
			Add<BlockTrain>(zone, b => b.state = state);
		}
		// The air trigger at z 60 lies between the first two hint zones.
		GameObject air = Obj("AirCollider", block.gameObject, 0, 1, 60, tag: "airCollider");
		Box(air, new Vector3(12, 20, 1), true);
		return block;
	}

	static Transform AirBlock(string name)
	{
		GameObject air = Prefab(name);
		GameObject ground = Obj("Block", air);
		// Air blocks get empty texture lists, end at z 40, and carry no Block component or
		// waypoints.
		Add<ChangeTexture>(ground, c => { c.textWorld1 = new Texture[0]; c.textWorld2 = new Texture[0]; c.textWorld3 = new Texture[0]; });
		Obj("EndPoint", air, z: 40);
		return air.transform;
	}
}
