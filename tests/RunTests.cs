// The run, from the camera's flight to death, pause and the tutorial. A run after the tutorial
// starts on the monster block; with seed 1 the rock block and the block with the hole follow, at 60
// and 120.
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

/// <summary>
/// Checks the run from the camera's flight to death, pause, restart and the tutorial, stepping Play
/// sessions to set z positions and reading game state, HUD labels, printed sound and log lines, and
/// the saved file. Most tests start from Play.Run, then reach a block with Play.To before sending
/// jumps, swipes or power-ups. Each later Play in a test begins a fresh session and reloads the
/// scene.
/// </summary>
public class RunTests
{
	const string Anchor = "UI/Camera/Anchor/";
	/// <summary>
	/// The helpers are properties and look their objects up on every use, so they refer to the
	/// current session's scene after a new Play.
	/// </summary>
	static TapControl Tap => Play.Get<TapControl>("professor");
	static Animation Skeleton => Play.Get<Animation>("professor/Professor1_Skeleton");
	static Environment Env => (Environment)Object.FindObjectOfType(typeof(Environment));
	static string Label(string path) => Play.Get<UILabel>(path).text;

	[Fact]
	public void CameraFliesToTheProfessorThenTheRunBegins()
	{
		// The scene is loaded without Run here, but only the camera flight is checked: at 1 s the
		// state is start and the skeleton wakes up.
		var p = new Play().Do("load GamePlayLowPolygons", "wait 1");
		Assert.Equal(GameState.start, Tap.gameState);
		Assert.False(Play.Get<SmoothFollow>("CameraRig/Main Camera").enabled);
		Assert.True(Skeleton.IsPlaying("wakeup"));
		p.Do("wait 4");
		// After 5 s the flight is over: SmoothFollow takes over from AnimateCamera and the run
		// clip plays.
		Assert.Equal(GameState.run3, Tap.gameState);
		Assert.True(Play.Get<SmoothFollow>("CameraRig/Main Camera").enabled);
		Assert.False(Play.Get<AnimateCamera>("CameraRig").enabled);
		Assert.True(Skeleton.IsPlaying("Run1"));
		Assert.True(p.Printed("sound start runSFX"));
	}

	[Fact]
	public void EachTurnBuildsTheNextBlockAtEndPointAndDestroysTheOneBefore()
	{
		var p = new Play().Run().To(50);
		Transform[] blocks = Play.Find("Environment/Blocks").transform.Cast<Transform>().ToArray();
		Assert.Equal(new[] { "E_Block_15(Clone)", "E_Block_01(Clone)" }, blocks.Select(b => b.name));
		// Each new block is placed 5.5 units past the EndPoint of the block before it.
		Assert.Equal(blocks[0].Find("EndPoint").position.z + 5.5f, blocks[1].position.z, 3);
		Assert.True(p.Printed("sound start monsterSFX") && Play.Active("Monster"));
		// The jump at z 87 clears the rock block; by z 110 the first block is reset and the next
		// one built, with coins past z 120.
		p.To(87).Do("key W").To(110);
		Assert.True(p.Printed("log: reset BlockE_Block_15(Clone)"));
		Assert.Contains(Engine.FindAll<CoinFollow>(), c => c.transform.position.z > 120);
		Assert.Equal(new[] { "E_Block_01(Clone)", "E_Block_02(Clone)" }, Play.Find("Environment/Blocks").transform.Cast<Transform>().Select(b => b.name));
		Assert.Single(Environment.TargetBlock.GetComponent<Block>().Traps, t => t.gameObject.active);

		// The monster, let loose at the monster block's Turn, closes in on its end point and leaves once within 5.
		p.To(126).Do("key W").To(140);
		// The prefix "log: Monster distance : " is 24 characters long, so the number starts at
		// index 24.
		float[] distances = p.Lines.Where(l => l.StartsWith("log: Monster distance : ")).Select(l => float.Parse(l.Substring(24))).ToArray();
		Assert.True(distances.Length > 100);
		// Matching the descending order means no logged distance is larger than the one before it.
		Assert.Equal(distances.OrderByDescending(d => d), distances);
		Assert.True(distances.Last() < 5 && p.Printed("sound stop monsterSFX"));
		Assert.False(Play.Active("Monster"));

		// An arc longer than ten units still has a height between its ends and its top for every coin.
		Transform start = new GameObject("start").transform, end = new GameObject("end").transform;
		// The arc is 20 units long, from z 1000 to 1020; more than ten coins must land with
		// heights between 2 and 5.
		start.position = new Vector3(0, 0, 1000);
		end.position = new Vector3(0, 0, 1020);
		Env.generateCurveCoins(start, end);
		float[] heights = Engine.FindAll<CoinFollow>().Where(c => c.gameObject.active && c.transform.position.z >= 1000).Select(c => c.transform.position.y).ToArray();
		Assert.True(heights.Length > 10);
		Assert.All(heights, y => Assert.InRange(y, 2, 5));
	}

	[Fact]
	public void GatesLeadThroughTheWorldsInOrderThenAtRandom()
	{
		// The photonizer taken at z 50 carries the run through the first gates.
		var p = new Play().Run().To(50).Do("send professor setPhotonizer");
		p.To(300);
		Assert.Equal(1, Environment.world);
		Assert.Equal("SkyFire", Env.skyBox.material.name);
		Assert.True(p.Printed("sound start fireSFX"));
		// By z 590 the second gate has switched to world 2 with snow and no fog.
		p.To(590);
		Assert.Equal(2, Environment.world);
		Assert.True(Play.Active("particles/snow1_effect1"));
		Assert.False(Play.Active("particles/fog1_effect1"));
		// By z 880 the worlds are chosen at random, and the log shows worlds 0, 1 and 2 first, in
		// that order.
		p.To(880);
		Assert.True(Env.StartRandom);
		Assert.NotEqual(2, Environment.world);
		var worlds = p.Lines.Where(l => l.StartsWith("log: world : ")).ToArray();
		Assert.Equal(new[] { "log: world : 0", "log: world : 1", "log: world : 2" }, worlds.Take(3));
		// The stretch after the second world is the hard wood one.
		Assert.Equal("SkyWood", Env.skyBox.material.name);
		Assert.StartsWith("H_", Environment.TargetBlock.name);
	}

	[Fact]
	public void KeysAndSwipesJumpSlideAndChangeLane()
	{
		// W jumps the professor above y 2 within 0.3 s; the 1.2 s wait lets him land before S
		// starts the slide.
		var p = new Play().Run().Do("key W", "wait 0.3");
		Assert.True(Play.Professor.position.y > 2);
		p.Do("wait 1.2", "key S", "wait 0.1");
		Assert.True(Skeleton.IsPlaying("Slide"));
		p.Do("key A", "wait 0.5");
		// A moves one lane to x -3 and the right swipe returns him to x 0.
		Assert.Equal(-3, Play.Professor.position.x, 0);
		p.Do("swipe right", "wait 0.5");
		Assert.Equal(0, Play.Professor.position.x, 0);
		p.Do("swipe up", "wait 0.2");
		Assert.True(Play.Professor.position.y > 1.5f);

		// Tilt steers in run mode, and taps change lane in tap mode.
		p = new Play().Run();
		// gameState is set directly to pick the input mode: a tilt of -0.5 in run mode moves him
		// past x 2.
		Tap.gameState = GameState.run;
		p.Do("tilt 0 -0.5", "wait 0.6");
		Assert.True(Play.Professor.position.x > 2);
		Tap.gameState = GameState.run2;
		// In run2 mode a tap at x 100 moves him back left, below x 1.
		p.Do("tilt 0 0", "tap 100 600", "wait 0.5");
		Assert.True(Play.Professor.position.x < 1);
	}

	[Fact]
	public void AtTheGateForkTheLastSwipeChoosesTheBranch()
	{
		foreach (string swipe in new[] { "left", "right" })
		{
			// The electronizer for 330 units lasts past the fork; the swipe at z 300 takes him to
			// that side by z 348, after the gate block.
			var p = new Play().Run().To(50).Do("send professor getElectronizer 330").To(300).Do("swipe " + swipe).To(348);
			Assert.StartsWith("E_Gate", Environment.PreviousBlock.name);
			Assert.True(swipe == "left" ? Play.Professor.position.x < -2 : Play.Professor.position.x > 2);
			Assert.Equal(GameState.run3, Tap.gameState);
		}
		// With no swipe and no electronizer he goes straight on, where the gate has no ground.
		var missed = new Play().Run().To(50).Do("send professor getElectronizer 100").To(300).Do("wait 3", "send UI Next");
		Assert.True(missed.Printed("sound start fallSFX"));
		Assert.True(Play.Active(Anchor + "Death_UI/typeOfDeath/Hole"));
		Assert.DoesNotContain(missed.Lines, l => l.StartsWith("error:"));
	}

	[Fact]
	public void SpeedRisesOverTimeUpToThree()
	{
		var p = new Play().Run();
		// The run starts at time scale 1.4; the photonizer drops it to 0.4 and, half a second
		// later, sets it to 1.8.
		Assert.Equal(1.4f, Time.timeScale, 3);
		p.To(50).Do("send professor setPhotonizer", "wait 0.5");
		Assert.Equal(0.4f, Time.timeScale, 3);
		p.Do("wait 0.5");
		Assert.Equal(1.8f, Time.timeScale, 3);
		p.Do("wait 6");
		Assert.True(Time.timeScale > 1.8f);
		// As the time scale rises the run clip's speed is lowered below 0.65.
		Assert.True(Skeleton["Run1"].speed < 0.65f);
		for (int i = 0; i < 4; i++) p.Do("send professor IncSpeed", "wait 1");
		// Four IncSpeed steps reach the cap of 3, and ten more seconds do not raise it.
		Assert.Equal(3f, Time.timeScale, 3);
		p.Do("wait 10");
		Assert.Equal(3f, Time.timeScale, 3);
		// The meter label shows the professor's z truncated to an integer.
		Assert.Equal(((int)Play.Professor.position.z).ToString(), Label(Anchor + "GameUI/Up_UI/Meter"));
	}

	[Fact]
	public void CoinsAndDistanceCountOnTheHud()
	{
		var p = new Play().Run();
		Assert.Equal("10", Label(Anchor + "GameUI/Up_UI/AtomicMolecules"));
		Assert.Equal(((int)Play.Professor.position.z).ToString(), Label(Anchor + "GameUI/Up_UI/Meter"));
		// The HUD shows 10 atoms after the flight, and at least ten atom sounds have played.
		Assert.True(p.Count("sound start atomicSFX") >= 10);
	}

	[Fact]
	public void ProtectionShieldsAgainstObstaclesThenEndsAfterItsTime()
	{
		var p = new Play().Run().To(50);
		var cloth = Play.Get<SkinnedMeshRenderer>("professor/Cloth1");
		// Power-up 3 is switched on and put 3 units ahead, so 0.3 s of running picks it up.
		Env.powerUp_Element_3.gameObject.SetActiveRecursively(true);
		Env.powerUp_Element_3.position = Play.Professor.position + new Vector3(0, 0, 3);
		p.Do("wait 0.3");
		// The shield swaps the cloth material and switches off the obstacle on the current block.
		Assert.Equal("ClothObstacle", cloth.material.name);
		Assert.False(Environment.TargetBlock.Find("Obstacle").gameObject.active);
		// The jump at z 126 passes the block with the hole, and he is still running at z 180.
		p.To(126).Do("key W").To(180);
		Assert.Equal(GameState.run3, Tap.gameState);
		p.Do("wait 5");
		Assert.Equal("Cloth", cloth.material.name);
		// After 5 s the cloth is back; the obstacle is either active again or gone with its block.
		Assert.True(Environment.TargetBlock.Find("Obstacle") == null || Environment.TargetBlock.Find("Obstacle").gameObject.active);

		// The electronizer: no fall and no hit for its distance, coins drawn in, then all off again.
		p = new Play().Run().To(50).Do("send professor getElectronizer 100", "wait 0.1");
		Assert.True(Play.Active("professor/BallEffect"));
		Assert.True(Play.Active("professor/CollideCoin"));
		Assert.True(Environment.TargetBlock.Find("SaveCollider").gameObject.active);
		// At z 160 plus 5.5 s the electronizer has ended, its effects are off and the cloth is
		// restored.
		p.To(160).Do("wait 5.5");
		Assert.Equal(GameState.run3, Tap.gameState);
		Assert.False(Play.Active("professor/BallEffect"));
		Assert.False(Play.Active("professor/CollideCoin"));
		Assert.Equal("Cloth", cloth.material.name);
	}

	[Fact]
	public void ObstaclesTrapsAndHolesEndTheRunWithTheirCause()
	{
		// With no jump he hits the rock by z 100: game over with cause obstacle, rock sound,
		// vibration and the dead clip.
		var p = new Play().Run().To(100);
		Assert.Equal(GameState.gameOver, Tap.gameState);
		Assert.Equal(StatOfDead.obstacle, Tap.stateOfDead);
		Assert.True(p.Printed("sound start hitRockSFX") && p.Printed("vibrate"));
		Assert.True(Skeleton.IsPlaying("dead"));

		// In the left lane he meets a trap near z 90 that sends the enemy to pos2, then falls 3 s
		// later with cause cliff.
		p = new Play().Run().Do("key A").To(90);
		Assert.True(p.Printed("sound start recuperationSFX"));
		Assert.Equal("pos2", Play.Get<EnemyAI>("professor/QEnemy").endMarker.name);
		p.Do("wait 3");
		Assert.True(p.Printed("sound start fallSFX"));
		Assert.Equal(GameState.gameOver, Tap.gameState);
		Assert.Equal(StatOfDead.cliff, Tap.stateOfDead);

		// The enemy falls back 15 s after the last trap, not after an earlier one.
		p = new Play().Run().Do("key Escape", "send professor/QEnemy SetEnemyPos pos2", "wait 5", "send professor/QEnemy SetEnemyPos pos1",
			"wait 1", "send professor/QEnemy SetEnemyPos pos2", "wait 9");
		Assert.Equal("pos2", Play.Get<EnemyAI>("professor/QEnemy").endMarker.name);
		p.Do("wait 3");
		Assert.Equal("pos1", Play.Get<EnemyAI>("professor/QEnemy").endMarker.name);
	}

	[Fact]
	public void DeathListsTheMissionsReachedThenTheScoreAndSavesTheBest()
	{
		// The electronizer taken at z 50 for 500 units carries him to z 700, and he dies within 3
		// s; the missions reached are listed in order.
		var p = new Play().Run().To(50).Do("send professor getElectronizer 500").To(700).Do("wait 3");
		Assert.Equal(GameState.gameOver, Tap.gameState);
		Assert.StartsWith("Ran 500\nPickedUp 50\nEarned 20000\nEarned 50000\n", Label(Anchor + "Missions_UI/mission"));
		p.Do("send UI Next", "wait 1");
		int meter = Play.Get<UIScript>("UI").Meter;
		Assert.Equal("[ffffff]" + meter, Label(Anchor + "Death_UI/Bar/bar3/Distance"));
		Assert.StartsWith("[ffffff]", Label(Anchor + "Death_UI/Bar/bar1/Score"));
		Assert.True(Play.Active(Anchor + "Death_UI/typeOfDeath/" + (Tap.stateOfDead == StatOfDead.obstacle ? "Obstacle" : "Hole")));
		// MyFile keeps the meter on its second line and 1 on its fourth, and the current mission
		// moves on to Run 1000.
		string[] saved = System.IO.File.ReadAllLines(System.IO.Path.Combine(p.DataFolder, "MyFile"));
		Assert.Equal(meter.ToString(), saved[1]);
		Assert.Equal("1", saved[3]);
		Assert.Equal("Run 1000", gameResources.currentMission + " " + gameResources.currentMissionValue);

		// The next session starts with the mission that was reached.
		new Play(p.DataFolder).Run().Do("key Escape", "wait 1");
		Assert.Equal("Run 1000", Label(Anchor + "GameMenu/CurrentMission"));
	}

	[Fact]
	public void DeathOffersTheAdOrTheReAtomizerAndRevives()
	{
		// With an ad ready when he dies, the video is offered and the re-atomizer is not.
		var p = new Play().Run().Do("post AdsIsReady").To(100).Do("wait 2");
		Assert.True(Play.Active(Anchor + "WatchAds/WatchVideo"));
		Assert.False(Play.Active(Anchor + "WatchAds/ReAtomize"));
		// Watching the ad lets the run count down again before the death screen.
		p.Do("send UI WatchVideo", "wait 2");
		Assert.True(p.Printed("label CountDown: 2"));
		p.Do("wait 4");
		Assert.False(Play.Active(Anchor + "WatchAds"));
		Assert.True(Play.Active(Anchor + "Death_UI"));

		// reAtomizer is granted before the run, so the death offers ReAtomize; using it clears the
		// flag and resumes running.
		p = new Play().Do("send Readfile reAtomizer 1").Run().To(100).Do("wait 2");
		Assert.True(Play.Active(Anchor + "WatchAds/ReAtomize"));
		Assert.False(Play.Active(Anchor + "WatchAds/WatchVideo"));
		p.Do("send UI ReAtomizerBTN", "send professor ReAtomize", "wait 2");
		Assert.False(gameResources.reAtomizer);
		Assert.Equal(GameState.run3, Tap.gameState);
		// Back in the run, a declined restart prompt leads to the pause menu, not the death screen.
		p.Do("wait 6", "key Escape", "wait 1", "send UI NewGamePopUp", "wait 2", "send UI DownFromNo", "wait 2");
		Assert.True(Play.Active(Anchor + "GameMenu"));
		Assert.False(Play.Active(Anchor + "Death_UI"));

		// The ad taken as soon as it is offered closes its panel and counts down.
		p = new Play().Run().Do("post AdsIsReady");
		// Steps a frame at a time until WatchVideo appears, for at most 1200 frames.
		for (int i = 0; i < 1200 && !Play.Active(Anchor + "WatchAds/WatchVideo"); i++) p.Do("wait 0.0167");
		p.Do("wait 0.05", "send UI WatchVideo", "wait 3");
		Assert.True(p.Printed("label CountDown: 1"));
		Assert.False(Play.Active(Anchor + "WatchAds"));
	}

	[Fact]
	public void PauseStopsTheRunAndResumeCountsThreeTwoOne()
	{
		// The second Escape plays no button sound: one buttonSFX is counted, and the pause menu
		// sits at y 0 with control, camera, clip and music stopped.
		var p = new Play().Run().Do("key Escape", "wait 1", "key Escape");
		Assert.Equal(1, p.Count("sound start buttonSFX"));
		Assert.Equal(0, Play.Find(Anchor + "GameMenu").transform.localPosition.y, 0);
		Assert.False(Tap.enabled);
		Assert.False(Play.Get<SmoothFollow>("CameraRig/Main Camera").enabled);
		Assert.False(Skeleton.enabled);
		Assert.False(Play.Get<AudioSource>("AudioController/gameMusic").isPlaying);
		Assert.Equal("Run 500", Label(Anchor + "GameMenu/CurrentMission"));
		float z = Play.Professor.position.z;
		p.Do("send UI Resume", "wait 1");
		// One second after Resume he has not moved, because the countdown is still running.
		Assert.Equal(z, Play.Professor.position.z, 1);
		p.Do("wait 3.5");
		var counts = p.Lines.Where(l => l.StartsWith("label CountDown")).ToArray();
		// The labels count 3, 2, 1 and then 3 again; afterwards control, clip and music are back
		// and he has moved more than 10 units.
		Assert.Equal(new[] { "label CountDown: 3", "label CountDown: 2", "label CountDown: 1", "label CountDown: 3" }, counts);
		Assert.True(Tap.enabled && Skeleton.enabled);
		Assert.True(Play.Get<AudioSource>("AudioController/gameMusic").isPlaying);
		Assert.True(Play.Professor.position.z > z + 10);

		p.Do("pause on");
		Assert.Equal(0, Time.timeScale);
		p.Do("pause off");
		// Turning pause off restores the 1.4 time scale the run had before.
		Assert.Equal(1.4f, Time.timeScale, 3);

		// Paused and resumed while the camera flies to the gate's view.
		p = new Play().Run().To(50).Do("send professor getElectronizer 330");
		// Steps frames until the state becomes noControl, for at most 1200 frames, then pauses and
		// resumes during that view.
		for (int i = 0; i < 1200 && Tap.gameState != GameState.noControl; i++) p.Do("wait 0.0167");
		p.Do("key Escape", "wait 1", "send UI Resume", "wait 4");
		Assert.True(p.Printed("log: repsotion"));
		Assert.DoesNotContain(p.Lines, l => l.StartsWith("error:"));
	}

	[Fact]
	public void RestartAndQuitAskFirst()
	{
		var p = new Play().Run().Do("key Escape", "wait 1", "send UI NewGamePopUp", "wait 2");
		// NewGamePopUp asks first with RestartGame, and DownFromNo goes back to the pause menu.
		Assert.True(Play.Active(Anchor + "RestartGame"));
		p.Do("send UI DownFromNo", "wait 2");
		Assert.True(Play.Active(Anchor + "GameMenu"));
		p.Do("send UI QuitGamePopUp", "wait 2");
		Assert.True(Play.Active(Anchor + "QuitGame"));
		p.Do("send UI gotoMenu", "wait 0.3");
		Assert.True(p.Printed("scene Menu loaded"));
		// gotoMenu loads the menu and sets the time scale back to 1.
		Assert.Equal(1, Time.timeScale);

		p = new Play().Run().Do("send UI NewGame", "wait 0.3");
		// NewGame loads the game scene again, so it is counted twice with the load from Run.
		Assert.Equal(2, p.Count("scene GamePlayLowPolygons loaded"));
		p.Do("send professor Continue");
		Assert.Equal(GameState.start, Tap.gameState);
		p.Do("send professor Retry", "wait 0.1");
		// Retry loads the Start scene, counted for the second time in this session.
		Assert.Equal(2, p.Count("scene Start loaded"));
	}

	[Fact]
	public void TutorialShowsItsHintsInTurnThenTheRunGoesOn()
	{
		// The scene is loaded without Run, so StartDistance keeps its launch value and the
		// tutorial plays.
		var p = new Play().Do("load GamePlayLowPolygons");
		string[] hints = { "SlideInstruct1", "SlideInstruct2", "JumpInstruct1", "JumpInstruct2", "DirectInstruct", "DirectInstruct1", "DirectInstruct2", "GoodJobInstruct", "ReadyInstruct" };
		var shown = new System.Collections.Generic.List<string>();
		bool slowed = false;
		float airBlocksZ = 0;
		// Steps up to 3600 frames, about a minute at 60 per second, until z 450.
		for (int i = 0; i < 60 * 60 && Play.Professor.position.z < 450; i++)
		{
			// The air blocks left behind at the start are brought ahead at the AirCollider (z 60).
			if (airBlocksZ == 0 && Play.Professor.position.z > 70) airBlocksZ = Play.Find("Environment/AirBlocks/AirBlock1(Clone)").transform.position.z;
			var before = hints.Where(h => Play.Active(Anchor + h)).ToArray();
			p.Do("wait 0.0167");
			slowed |= Time.timeScale == 0.4f;
			// Only hints that became active during this frame are added, so the list records each
			// hint once, in the order shown.
			shown.AddRange(hints.Where(h => Play.Active(Anchor + h) && !before.Contains(h)));
		}
		Assert.Equal(hints, shown);
		Assert.True(slowed);
		// After the tutorial ends the run continues as Run would set it up: training off,
		// StartDistance 501 and state run3.
		Assert.Equal(130, airBlocksZ);
		Assert.False(Environment.Training);
		Assert.Equal(501, gameResources.StartDistance);
		Assert.Equal(GameState.run3, Tap.gameState);
	}

	[Fact]
	public void TuningAndDebugButtonsChangeTheirValues()
	{
		var p = new Play().Run().Do("send UI UpJump", "send UI DownSpeed", "send UI UpSecond", "send UI RightJump", "send UI DangerConvert", "send UI DebugConvert");
		// Each UI button changes one tuning label: jump 20.1, speed 0.00, second 11.0 and short
		// 4.1; the danger and debug toggles swap their icons.
		Assert.Equal("20.1", Label(Anchor + "GameUI/Group/Jump"));
		Assert.Equal("0.00", Label(Anchor + "GameUI/Group/Speed"));
		Assert.Equal("11.0", Label(Anchor + "GameUI/Group/Second"));
		Assert.Equal("4.1", Label(Anchor + "GameUI/Group/Short"));
		Assert.True(Play.Active(Anchor + "GameUI/Up_UI/Danger/Danger") && !Play.Active(Anchor + "GameUI/Up_UI/Danger/Safe"));
		Assert.True(Play.Active(Anchor + "GameUI/Up_UI/Debug/Run") && !Play.Active(Anchor + "GameUI/Up_UI/Debug/Debug"));
		// The matching professor and Environment sends set the values behind those labels.
		p.Do("send professor RightProf", "send professor UpProf", "send professor DownSecond", "send professor UpSpeed", "send professor Convert", "send Environment Convert");
		Assert.Equal(4.1f, Tap.tempGravity, 3);
		Assert.Equal(20.1f, Tap.jumpSpeed, 3);
		Assert.Equal(14, Tap.initialIntervalSpeed);
		Assert.Equal(0.02f, Tap.speedRate, 3);
		Assert.True(Tap.testPlay);
		Assert.True(Env.Danger);
		// Fps is a private field, so it is read through reflection; it holds the text 60.00.
		Assert.Equal("60.00", typeof(UIScript).GetField("Fps", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Play.Get<UIScript>("UI")));
		// testResume brings up the countdown.
		p.Do("send UI testResume");
		Assert.True(Play.Active(Anchor + "CountDown"));
	}
}
