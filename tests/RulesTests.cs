// The mission order, the AudioController's stops, triggers and the magnet, through the host
// example's scenes.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

/// <summary>
/// Checks the game's rules through Play sessions: upgrade levels as the run reads them, the order
/// of missions as saved bests grow, small behaviours attached by name with the add command, the
/// AudioController's stop modes, and coins drawn in by the magnet. Values are set before the scene
/// loads or are written straight into components, then read back through scene objects, static
/// fields and printed lines.
/// </summary>
public class RulesTests
{
	static Transform Professor => Play.Professor;

	[Fact]
	public void UpgradesChangeTheResourcesAndResetDataRestoresThem()
	{
		var p = new Play();
		var resources = Play.Get<gameResources>("gameResources");
		// These setters run before the game scene is loaded, so the run starts with these upgrade
		// levels.
		resources.set_NotFallTime(50);
		resources.set_NotObstacleTime(5);
		resources.set_CoinTime(2);
		resources.set_PowerUpTime(2);
		resources.setElectronizer(true);
		resources.setPhotonizer(true);
		resources.setStartDistance(600);
		p.Do("load GamePlayLowPolygons", "wait 0.1");
		Assert.False(Environment.Training);
		// The run reads the levels as a block limit of 5, NotObstacleTime 15 and a coin collider
		// Duration of 12.
		Assert.Equal(5, ((Environment)Object.FindObjectOfType(typeof(Environment))).BlockCountLimit);
		Assert.Equal(15, Play.Get<Player>("professor").NotObstacleTime);
		Assert.Equal(12, Professor.Find("CollideCoin").GetComponent<Element_Collider>().Duration);
		Assert.True(Play.Active("UI/Camera/Anchor/GameUI/ElectronizerBtn") && Play.Active("UI/Camera/Anchor/GameUI/PhotonizerBtn"));
		// Using the electronizer clears its flag and also hides the Photonizer button.
		p.Do("send UI ElectronizerBTN");
		Assert.False(gameResources.Electronizer);
		Assert.False(Play.Active("UI/Camera/Anchor/GameUI/PhotonizerBtn"));
		// resetData restores the four times to 200, 10, 10 and 7 and clears the photonizer, but
		// StartDistance stays at 600.
		resources.resetData();
		Assert.Equal(new[] { 200, 10, 10, 7 }, new[] { gameResources.NotFall_Time, gameResources.NotObstacle_Time, gameResources.Coin_Time, gameResources.AppearPowerUp });
		Assert.False(gameResources.Photonizer);
		Assert.Equal(600, gameResources.StartDistance);
	}

	[Fact]
	public void MissionsGoRunThenPickUpThenEarnAsTheSavedBestsBeatThem()
	{
		string folder = Path.Combine(Path.GetTempPath(), "game-test-missions-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		string file = Path.Combine(folder, "MyFile");
		// With 2501 as the saved second value, the first mission is Run 5000.
		File.WriteAllLines(file, new[] { "0", "2501", "0", "0", "0", "0" });
		var p = new Play(folder).Do("load GamePlayLowPolygons", "wait 0.1");
		Assert.Equal("Run 5000", gameResources.currentMission + " " + gameResources.currentMissionValue);
		// Data is replaced on the readFile component directly, and CheckUpdate re-reads it: 10001
		// in the second slot moves the mission to Pick up 100.
		Play.Get<readFile>("Readfile").Data = new[] { 30000, 10001, 60, 0, 0, 0 };
		p.Do("send mission CheckUpdate");
		Assert.Equal("Pick up 100", gameResources.currentMission + " " + gameResources.currentMissionValue);
		// Raising the third slot to 10001 as well moves it on to Earn 50000 and sets meterIndex to
		// 5.
		Play.Get<readFile>("Readfile").Data = new[] { 30000, 10001, 10001, 0, 0, 0 };
		p.Do("send mission CheckUpdate");
		Assert.Equal("Earn 50000", gameResources.currentMission + " " + gameResources.currentMissionValue);
		Assert.Equal(5, gameResources.meterIndex);
	}

	[Fact]
	public void SmallBehavioursDoWhatTheirCodeSaysWhenAdded()
	{
		// Each add attaches the named behaviour to the object at the path; the checks below read
		// what each one did.
		var p = new Play().Run().Do("add professor/cameraTarget setSize", "add particles MoveLand", "add professor/CoinCleaner Physic",
			"add professor/Smoke EmitOnStart", "add particles testMovie", "add professor AnimationDebug", "add particles LODSystemPreview", "add particles World1");
		Assert.Equal(0.6f, Professor.Find("cameraTarget").localScale.y, 3);
		p.Do("wait 0.5");
		Assert.True(Play.Find("particles").transform.position.x < -2);
		Assert.True(p.Printed("log: sss"));
		Assert.Equal(0.01f, Professor.Find("CoinCleaner").GetComponent<Rigidbody>().velocity.y, 3);
		Assert.False(Professor.Find("Smoke").GetComponent<ParticleEmitter>().emit);
		Assert.Equal(1, Professor.Find("Smoke").GetComponent<ParticleEmitter>().emitted);
		Assert.True(p.Printed("movie test.mp4"));
		Assert.Null(Professor.GetComponent<AnimationDebug>());
		Assert.Equal(0, Play.Get<LODSystemPreview>("particles").selectedPos.length);

		p.Do("add particles ProfessorFollow target=professor", "add professor/Professor1_Skeleton ProfAnimation animationTarget=professor/Professor1_Skeleton currentAnim=Run1");
		// With the run's own controller off, the clip of the held axis plays on from its start.
		Play.Get<AnimationController>("professor").enabled = false;
		p.Do("axis Horizontal 1", "wait 0.1");
		// ProfessorFollow keeps the object 10 units behind the professor in z.
		Assert.Equal(Professor.position.z - 10, Play.Find("particles").transform.position.z, 3);
		Assert.True(Play.Get<Animation>("professor/Professor1_Skeleton").IsPlaying("Jump1"));
		Assert.True(Play.Get<Animation>("professor/Professor1_Skeleton")["Jump1"].time > 0.05f);
		p.Do("add particles Lerp", "wait 0.5");
		// Direct writes the shared static direction and ResetDirect restores 0 and 1.
		Environment.TargetBlock.GetComponent<Block>().Direct(1, 0);
		Assert.Equal(new[] { 1, 0 }, new[] { Block.directX, Block.directZ });
		Block.ResetDirect();
		Assert.Equal(new[] { 0, 1 }, new[] { Block.directX, Block.directZ });

		p.Do("add professor/Smoke anim s1=particles s2=particles");
		Assert.Equal(10, Play.Find("particles(Clone)").transform.position.y, 3);
		// With tilt and gyro input the sensor moves CoinPool past x 5; once the tilt is back at
		// zero it stays where it is.
		p.Do("add CoinPool sensor", "tilt 0 0.5", "gyro 1 0 0", "wait 0.5", "tilt 0 0");
		float x = Play.Find("CoinPool").transform.position.x;
		Assert.True(x > 5);
		p.Do("wait 0.5");
		Assert.Equal(x, Play.Find("CoinPool").transform.position.x);

		p.Do("add particles testAwake", "wait 0.1", "pause on");
		Assert.True(p.Printed("log: enable") && p.Printed("log: pause"));
		Assert.Equal(0, Time.timeScale);
		// destroyObject takes effect only on a later frame: the object is still found until the
		// 0.02 s wait.
		p.Do("add particles DestroyObject", "send particles destroyObject");
		Assert.True(Play.Active("particles"));
		p.Do("wait 0.02");
		Assert.False(Play.Active("particles"));
		p.Do("tap 100 758");
		Assert.True(p.Printed("quit"));

		// Play.Active counts only objects that GameObject.Find returns, so the inactive Text child
		// is reached through Transform.Find.
		p = new Play().Menu().Do("wait 3");
		Assert.False(Play.Active("Menu/Camera/Anchor/GameUI/NewMainMenu/Tip"));
		Assert.False(Play.Find("Menu").transform.Find("Camera/Anchor/GameUI/NewMainMenu/Tip/Text").gameObject.active);
	}

	[Fact]
	public void StopLetsALoopEndWhileStopNowCutsAndMusicIsOneTrack()
	{
		// Starting gearMusic as music leaves menuMusic stopped, so only one music track plays.
		var p = new Play().Menu().Do("send AudioController Stop gearMusic", "send AudioController StopNow GearSFX", "send AudioController PlayMusic gearMusic");
		Assert.True(Play.Get<AudioSource>("AudioController/gearMusic").isPlaying);
		Assert.False(Play.Get<AudioSource>("AudioController/menuMusic").isPlaying);
		// Stop lets menuMusic play on, so it is still playing after 0.5 s and has ended after 1 s.
		p.Do("send AudioController Play menuMusic", "send AudioController Stop menuMusic", "send AudioController PitchShifts menuMusic", "wait 0.5");
		Assert.True(Play.Get<AudioSource>("AudioController/menuMusic").isPlaying);
		p.Do("wait 0.5");
		Assert.False(Play.Get<AudioSource>("AudioController/menuMusic").isPlaying);
		p.Do("send AudioController pauseAll");
		Assert.False(Play.Get<AudioSource>("AudioController/gearMusic").isPlaying);
		// StopNow prints its stop line at once, so that line is the last one printed.
		p.Do("send AudioController resumeAll", "send AudioController StopNow gearMusic");
		Assert.Equal("sound stop gearMusic", p.Lines.Last());
	}

	[Fact]
	public void TriggersReachBothObjectsAndTheMagnetDrawsCoinsIn()
	{
		string atoms = "UI/Camera/Anchor/GameUI/Up_UI/AtomicMolecules";
		// The electronizer, taken at z 50 for 300 units, is still on at z 146, where the coins
		// still ahead are counted.
		var p = new Play().Run().To(50).Do("send professor getElectronizer 300").To(146);
		int before = int.Parse(Play.Get<UILabel>(atoms).text);
		int ahead = Engine.FindAll<CoinFollow>().Count();
		Assert.True(ahead > 5);
		p.To(175);
		// By z 175 the label has grown by exactly the count taken at z 146.
		Assert.Equal((before + ahead).ToString(), Play.Get<UILabel>(atoms).text);
		// The arc rises to 5 over the professor's head: only the magnet brings its top in.
		Assert.DoesNotContain(Engine.FindAll<CoinFollow>(), c => c.transform.position.z < 175);
	}
}
