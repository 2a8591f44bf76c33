/*
 * Runs the in-run HUD and the panels that slide over a game scene. Awake finds the panels and
 * labels under the first grandchild of this transform, and LateUpdate writes the distance and
 * pickup labels every frame. Only one panel is handled at a time, held in currentPanel. Methods
 * such as pauseGame, mission, setAchieves and Dead choose a panel and call Up. Methods such as
 * Resume, NewGamePopUp and WatchVideo set moveDown and a flag. Check_Up_Down reads that flag once
 * the panel is hidden to decide what comes next. Pausing and resuming the world goes by
 * SendMessage to this GameObject's other components.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ArabicSupport;
using UnityScript.Lang;
[Serializable]
public class UIScript : MonoBehaviour
{
	private GameObject gameMenu;
	
	private GameObject deadPanel;
	
	private GameObject missionPanel;
	
	private GameObject countDown;
	
	private GameObject gameRestart;
	
	private GameObject gameQuit;
	
	private GameObject watchAds;
	
	private Transform pauseButton;
	
	private Transform DebugButton;
	
	private Transform DangerButton;
	
	private GameObject currentPanel;
	
	/// <summary>
	/// Cause of death kept for a later setAchieves call from the ads path, so it survives the ads
	/// panel's round trip.
	/// </summary>
	private StatOfDead death = StatOfDead.fall;
	
	/// <summary>
	/// Motion flags read by Check_Up_Down on each fixed step. Up and Down always set them opposite
	/// to each other.
	/// </summary>
	private bool moveUp;
	
	private bool moveDown;
	
	private string currentDead;
	
	private int timeUpdate;
	
	/// <summary>
	/// Run time in seconds. It starts at 1 in Start, CheckTime adds one each second, and it adds 10
	/// points per second to the score.
	/// </summary>
	private float timeIncrease;
	
	private int Atomic_Molecules;
	
	private float points;
	
	public int Meter = 0;
	
	/// <summary>
	/// Result sent to Readfile on death, in the order points, distance, pickups, then the fixed
	/// value in slot 3.
	/// </summary>
	private int[] runResult = new int[4];
	
	private GUIText yourGUItext;
	
	private Transform gameUI_Bottom;
	
	private Transform gameUI_Up;
	
	private Transform MeterTrans;
	
	private Transform AtomicMoleculesTrans;
	
	private Transform SpeedTrans;
	
	private Transform FpsTrans;
	
	private Transform AlertTrans;
	
	private Transform dxTrans;
	
	private Transform dyTrans;
	
	private Transform InputTrans;
	
	private Transform JumpTrans;
	
	private Transform SecondTrans;
	
	private Transform SpeeddTrans;
	
	private Transform ShorterTrans;
	
	private Transform GroupTrans;
	
	private bool pauseCond;
	
	private float Speed;
	
	private string Fps;
	
	private string Alert;
	
	private float dx;
	
	private float dy;
	
	private string InputAction;
	
	/// <summary>
	/// Tuning values shown in the Group labels. The Up/Down/Left/Right methods step them with no
	/// bounds, so they can go negative.
	/// </summary>
	private float Jump = 20f;
	
	private float Speedd = 0.01f;
	
	private float Second = 10f;
	
	private float Shorter = 4f;
	
	private float tempTimeScale;
	
	public Scratch UpStratch;
	
	public Scratch DownStratch;
	
	public GameObject promptScreen;
	
	private Transform missionWrite;
	
	private Transform currentMission;
	
	private GameObject readFile;
	
	private string AchieveString = string.Empty;
	
	private GameObject ShowMeter;
	
	private float screenHeight;
	
	public GameObject currMission;
	
	public bool writeOnce = true;
	
	/// <summary>
	/// Cleared by setAchieves, so mission reaches setAchieves directly only once.
	/// </summary>
	private bool condMission = true;
	
	private GameObject facebook;
	
	private GameObject Audio;
	
	public GameObject ReAtomizerBtn;
	
	public GameObject ElectronizerBtn;
	
	public GameObject PhotonizerBtn;
	
	public Transform fadeIn;
	
	/// <summary>
	/// Flags set before a panel slides down. Check_Up_Down reads them once the panel is fully
	/// hidden to choose the next panel or action.
	/// </summary>
	private bool playGame;
	
	private bool restartGameCond;
	
	private bool quitGameCond;
	
	private bool adsGameCond;
	
	/// <summary>
	/// Cleared by WatchVideo, so the ad offer in mission is made at most once.
	/// </summary>
	private bool adsShowOnce = true;
	
	private bool isReadyAds;
	
	/// <summary>
	/// Only while this is true does OnApplicationPause also open the pause menu.
	/// </summary>
	public bool finishStart;
	
	public virtual void Start()
	{
		// Registers for the named notification, which calls AdsIsReady by that name.
		NotificationCenter.DefaultCenter().AddObserver(this, "AdsIsReady");
		fadeIn.active = true;
		runResult[3] = 1;
		writeOnce = true;
		// Must start above zero, or the CheckTime loop would never run.
		timeIncrease = 1f;
		StartCoroutine(CheckTime());
		// Cached as the lower limit for sliding panels: a panel counts as hidden at
		// localPosition.y <= -screenHeight/2.
		screenHeight = Screen.height;
		readFile = GameObject.Find("Readfile");
		facebook = GameObject.Find("FacebookSNSListener");
		currMission = GameObject.Find("mission");
		currMission.SendMessage("CheckUpdate");
		Audio = GameObject.Find("AudioController");
		// Brings back the power-up buttons whose flags are already set in gameResources.
		if (gameResources.Electronizer)
		{
			callElectronizer();
		}
		if (gameResources.Photonizer)
		{
			callPhotonizer();
		}
		EtceteraAndroid.hideProgressDialog();
	}
	
	public virtual void Awake()
	{
		// Every lookup depends on this exact hierarchy. If a child is renamed, FindChild returns
		// null and the .gameObject access throws.
		gameMenu = transform.GetChild(0).GetChild(0).FindChild("GameMenu").gameObject;
		deadPanel = transform.GetChild(0).GetChild(0).FindChild("Death_UI").gameObject;
		missionPanel = transform.GetChild(0).GetChild(0).FindChild("Missions_UI").gameObject;
		gameRestart = transform.GetChild(0).GetChild(0).FindChild("RestartGame").gameObject;
		gameQuit = transform.GetChild(0).GetChild(0).FindChild("QuitGame").gameObject;
		watchAds = transform.GetChild(0).GetChild(0).FindChild("WatchAds").gameObject;
		countDown = transform.GetChild(0).GetChild(0).FindChild("CountDown").gameObject;
		Transform gameUI = this.transform.GetChild(0).GetChild(0).FindChild("GameUI");
		gameUI_Bottom = gameUI.FindChild("Bottom_UI");
		ShowMeter = gameUI.FindChild("Meters").gameObject;
		pauseButton = gameUI_Bottom.FindChild("Button");
		JumpTrans = gameUI.FindChild("Group").FindChild("Jump");
		SpeeddTrans = gameUI.FindChild("Group").FindChild("Speed");
		SecondTrans = gameUI.FindChild("Group").FindChild("Second");
		ShorterTrans = gameUI.FindChild("Group").FindChild("Short");
		GroupTrans = gameUI.FindChild("Group");
		gameUI_Up = this.transform.GetChild(0).GetChild(0).FindChild("GameUI").FindChild("Up_UI");
		missionWrite = missionPanel.transform.FindChild("mission");
		AtomicMoleculesTrans = gameUI_Up.FindChild("AtomicMolecules");
		currentMission = gameMenu.transform.FindChild("CurrentMission");
		MeterTrans = gameUI_Up.FindChild("Meter");
		DebugButton = gameUI_Up.FindChild("Debug");
		DangerButton = gameUI_Up.FindChild("Danger");
		SpeedTrans = gameUI_Up.FindChild("Speed");
		FpsTrans = gameUI_Up.FindChild("Fps");
		AlertTrans = gameUI_Up.FindChild("Alert");
		dxTrans = gameUI_Up.FindChild("dxx");
		dyTrans = gameUI_Up.FindChild("dyy");
		InputTrans = gameUI_Up.FindChild("Input");
		// Placeholder text until LateUpdate writes real values.
		MeterTrans.SendMessage("writeTxt", "-");
		AtomicMoleculesTrans.SendMessage("writeTxt", "-");
		iPhoneSettings.screenCanDarken = false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public virtual void showMeters(float current)
	{
	}
	
	public virtual void AdsIsReady()
	{
		isReadyAds = true;
	}
	
	public virtual void FixedUpdate()
	{
		// A new coroutine starts every fixed step, and each one moves the panel by one 0.1 step.
		// Slide speed therefore follows the fixed timestep.
		StartCoroutine(Check_Up_Down());
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			pauseGame();
		}
	}
	
	public virtual void LateUpdate()
	{
		// Also true at 0 and at negative multiples of 20. ShowGUIText has an empty body in this
		// class, so the call does nothing here.
		if (Meter % 20 == 0)
		{
			ShowGUIText(Meter + "m");
		}
		// A negative distance shows dashes and zeroes the score.
		if (Meter < 0)
		{
			MeterTrans.SendMessage("writeTxt", "---");
			AtomicMoleculesTrans.SendMessage("writeTxt", "---");
			points = 0f;
		}
		else
		{
			MeterTrans.SendMessage("writeTxt", Meter + string.Empty);
			AtomicMoleculesTrans.SendMessage("writeTxt", Atomic_Molecules + string.Empty);
		}
	}
	
	public virtual void RightJump()
	{
		// Steps of 0.1 shown with one decimal, for example 4.0 becomes 4.1.
		Shorter += 0.1f;
		ShorterTrans.SendMessage("writeTxt", Shorter.ToString("f1"));
	}
	
	public virtual void LeftJump()
	{
		Shorter -= 0.1f;
		ShorterTrans.SendMessage("writeTxt", Shorter.ToString("f1"));
	}
	
	public virtual void UpJump()
	{
		Jump += 0.1f;
		JumpTrans.SendMessage("writeTxt", Jump.ToString("f1"));
	}
	
	public virtual void DownJump()
	{
		Jump -= 0.1f;
		JumpTrans.SendMessage("writeTxt", Jump.ToString("f1"));
	}
	
	public virtual void UpSecond()
	{
		Second += 1f;
		SecondTrans.SendMessage("writeTxt", Second.ToString("f1"));
	}
	
	public virtual void DownSecond()
	{
		Second -= 1f;
		SecondTrans.SendMessage("writeTxt", Second.ToString("f1"));
	}
	
	public virtual void UpSpeed()
	{
		// Steps of 0.01 shown with two decimals, for example 0.01 becomes 0.02.
		Speedd += 0.01f;
		SpeeddTrans.SendMessage("writeTxt", Speedd.ToString("f2"));
	}
	
	public virtual void DownSpeed()
	{
		Speedd -= 0.01f;
		SpeeddTrans.SendMessage("writeTxt", Speedd.ToString("f2"));
	}
	
	public virtual void setAlert(string s)
	{
		Alert = s;
	}
	
	public virtual void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			// The current scale is saved before it is zeroed, so that un-pausing restores it.
			tempTimeScale = Time.timeScale;
			if (finishStart)
			{
				pauseGame();
			}
			Time.timeScale = 0f;
		}
		else
		{
			Time.timeScale = tempTimeScale;
		}
	}
	
	public virtual void setSpeed(float num)
	{
		Speed = num;
	}
	
	public virtual void setFps(string num)
	{
		Fps = num;
	}
	
	public virtual void setdx(float num)
	{
		dx = num;
	}
	
	public virtual void setdy(float num)
	{
		dy = num;
	}
	
	public virtual void ShowGUIText(string GuiMessage)
	{
	}
	
	public virtual void increaseAtomicMolecules()
	{
		Atomic_Molecules++;
	}
	
	private IEnumerator CheckTime()
	{
		while (timeIncrease > 0f)
		{
			yield return new WaitForSeconds(1f);
			timeIncrease += 1f;
		}
	}
	
	public virtual string TimeRemaining()
	{
		// Builds minutes.seconds with the seconds padded to two digits. For example, 75 gives
		// "1.15" and 5 gives "05". A negative value would leave the result null.
		int seconds = (int)timeIncrease;
		string time = null;
		if (seconds > 59)
		{
			time = time + (seconds / 60) + ".";
		}
		if (seconds >= 0)
		{
			string secondsText = (seconds % 60).ToString();
			if (secondsText.Length < 2)
			{
				time = time + ("0" + secondsText);
			}
			else
			{
				time = time + secondsText;
			}
		}
		return time;
	}
	
	public virtual void pauseGame()
	{
		// Opens the menu only when no panel is showing, so Escape does nothing while another panel
		// is up.
		if (currentPanel == null)
		{
			Audio.SendMessage("Play", "buttonSFX");
			currentPanel = gameMenu;
			currentPanel.SetActiveRecursively(true);
			Up();
			// Fills the CurrentMission label from the mission key and value in gameResources.
			currentMission.SendMessage("setKey", gameResources.currentMission);
			currentMission.SendMessage("setValue", gameResources.currentMissionValue);
		}
	}
	
	public virtual void activePauseCond()
	{
		// Until this runs, pause() cannot open the menu. It also turns on both Scratch components.
		pauseCond = true;
		UpStratch.enabled = true;
		DownStratch.enabled = true;
	}
	
	public virtual void pause()
	{
		Audio.SendMessage("Play", "buttonSFX");
		// Check_Up_Down hides the "play" icon once the game menu is in place. An inactive "play"
		// icon therefore means the menu is up, and this press resumes.
		if (!pauseButton.FindChild("play").active)
		{
			Resume();
			iPhoneSettings.screenCanDarken = false;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		else if (currentPanel != gameRestart && currentPanel != gameQuit && currentPanel != watchAds && currentPanel != gameMenu && currentPanel != deadPanel && currentPanel != missionPanel && pauseCond)
		{
			currentPanel = gameMenu;
			currentPanel.SetActiveRecursively(true);
			Up();
			currentMission.SendMessage("setKey", gameResources.currentMission);
			currentMission.SendMessage("setValue", gameResources.currentMissionValue);
		}
	}
	
	public virtual IEnumerator Check_Up_Down()
	{
		if (moveUp)
		{
			// A rising panel stops at local y 0. The world is then paused through the four
			// messages to this object's components.
			if (currentPanel.transform.localPosition.y >= 0f)
			{
				SendMessage("PauseObjects");
				SendMessage("PauseCamera");
				SendMessage("PauseAnimations");
				SendMessage("PauseMusic");
				moveUp = false;
				if (currentPanel == gameMenu)
				{
					// For the game menu, the icons swap half a second after it arrives.
					yield return new WaitForSeconds(0.5f);
					pauseButton.FindChild("play").active = false;
					pauseButton.FindChild("pause").active = true;
				}
				else
				{
					pauseButton.FindChild("play").active = true;
					pauseButton.FindChild("pause").active = false;
				}
			}
			else
			{
				// Moves 0.1 per call, in local space.
				currentPanel.transform.Translate(0f, 0.1f, 0f);
			}
		}
		else if (moveDown)
		{
			if (!(currentPanel.transform.localPosition.y <= -screenHeight / 2f))
			{
				currentPanel.transform.Translate(0f, -0.1f, 0f);
			}
			else
			{
				currentPanel.SendMessage("reset", SendMessageOptions.DontRequireReceiver);
				currentPanel.SetActiveRecursively(false);
				moveDown = false;
				// The branches run in order: continue play, restart prompt, quit prompt, ads
				// follow-up, or reopen the pause menu.
				if (playGame)
				{
					playGame = false;
					// Going on with the run ends the ads panel's wait for its death screen.
					adsGameCond = false;
					// The countdown shows while the camera and animations run for 0.4 s.
					// Animations then pause again, and the camera pauses 1.6 s later. Objects and
					// music stay paused until ResumeGame.
					countDown.active = true;
					Debug.Log("count down");
					pauseButton.FindChild("play").active = true;
					pauseButton.FindChild("pause").active = false;
					SendMessage("ResumeCamera");
					SendMessage("ResumeAnimations");
					yield return new WaitForSeconds(0.4f);
					SendMessage("PauseAnimations");
					yield return new WaitForSeconds(1.6f);
					SendMessage("PauseCamera");
				}
				else if (restartGameCond)
				{
					currentPanel = gameRestart;
					restartGameCond = false;
					currentPanel.SetActiveRecursively(true);
					Up();
				}
				else if (quitGameCond)
				{
					currentPanel = gameQuit;
					quitGameCond = false;
					currentPanel.SetActiveRecursively(true);
					Up();
				}
				else if (adsGameCond)
				{
					// The ads panel was closed without continuing, so the run goes on to
					// achievements with the stored death.
					adsGameCond = false;
					setAchieves(death);
				}
				else
				{
					// Clearing currentPanel lets pauseGame's null check pass, which brings the
					// pause menu back. DownFromNo leads here.
					currentPanel = null;
					pauseGame();
				}
			}
		}
	}
	
	public virtual void testResume()
	{
		// Pauses everything and shows the countdown without moving any panel.
		SendMessage("PauseObjects");
		SendMessage("PauseCamera");
		SendMessage("PauseAnimations");
		SendMessage("PauseMusic");
		countDown.active = true;
	}
	
	public virtual void DangerConvert()
	{
		// Toggles which of the two children, Danger or Safe, is visible.
		if (!DangerButton.FindChild("Danger").active)
		{
			DangerButton.FindChild("Danger").active = true;
			DangerButton.FindChild("Safe").active = false;
		}
		else
		{
			DangerButton.FindChild("Danger").active = false;
			DangerButton.FindChild("Safe").active = true;
		}
	}
	
	public virtual void DebugConvert()
	{
		if (!DebugButton.FindChild("Debug").active)
		{
			DebugButton.FindChild("Debug").active = true;
			DebugButton.FindChild("Run").active = false;
		}
		else
		{
			DebugButton.FindChild("Debug").active = false;
			DebugButton.FindChild("Run").active = true;
		}
	}
	
	public virtual void ResumeGame()
	{
		SendMessage("ResumeObjects");
		SendMessage("ResumeCamera");
		SendMessage("ResumeAnimations");
		SendMessage("ResumeMusic");
		SendMessage("ResumeCameraFollow");
		// Frees the slot so that pauseGame or pause can open the menu again.
		currentPanel = null;
	}
	
	public virtual void Up()
	{
		moveUp = true;
		moveDown = false;
	}
	
	public virtual void Down()
	{
		// playGame makes the slide-down end in the countdown. DownFromNo leaves it unset and ends
		// at the pause menu.
		playGame = true;
		moveUp = false;
		moveDown = true;
	}
	
	public virtual void DownFromNo()
	{
		moveUp = false;
		moveDown = true;
	}
	
	public virtual void Resume()
	{
		Audio.SendMessage("Play", "buttonSFX");
		Down();
	}
	
	public virtual void CallFacebookSharing()
	{
		Audio.SendMessage("Play", "buttonSFX");
		facebook.SendMessage("ShareScore", points);
	}
	
	public virtual void doneSharing()
	{
		promptScreen.SetActiveRecursively(true);
	}
	
	public virtual void disablePromptScreen()
	{
		promptScreen.SetActiveRecursively(false);
	}
	
	public virtual void NewGamePopUp()
	{
		restartGameCond = true;
		quitGameCond = false;
		// moveUp is not cleared here. Check_Up_Down tests moveUp first, so this takes effect only
		// after any upward slide has finished.
		moveDown = true;
	}
	
	public virtual void QuitGamePopUp()
	{
		quitGameCond = true;
		restartGameCond = false;
		moveDown = true;
	}
	
	public virtual void NewGame()
	{
		// timeScale is global and carries across scene loads, so it is reset before loading.
		Time.timeScale = 1f;
		Audio.SendMessage("Play", "buttonSFX");
		Debug.Log("Game Restart here");
		Application.LoadLevelAsync(gameResources.GamePlay);
		AdbuddizBanner.GetInstance().IsShowAds = true;
	}
	
	public virtual void DestroySkeleton()
	{
		GameObject professor = GameObject.Find("professor");
		Transform skeleton = professor.transform.FindChild("skeleton");
		// Detaching removes the skeleton from professor's children at once, while Destroy itself
		// waits until the end of the frame.
		skeleton.parent = null;
		Destroy(skeleton.gameObject);
	}
	
	public virtual void gotoMenu()
	{
		Audio.SendMessage("Play", "buttonSFX");
		Time.timeScale = 1f;
		Application.LoadLevelAsync(gameResources.GameMenu);
		AdbuddizBanner.GetInstance().IsShowAds = true;
	}
	
	public virtual void mission(StatOfDead dead, bool reAtomize)
	{
		disableBTNS();
		if (currentPanel == gameMenu)
		{
			currentPanel.SetActiveRecursively(false);
		}
		if (!Environment.Training)
		{
			// Outside training, the watchAds panel is offered when an ad is ready and unused, or
			// when re-atomizing is allowed.
			if ((isReadyAds && adsShowOnce) || reAtomize)
			{
				adsGameCond = true;
				currentPanel = watchAds;
				currentPanel.SetActiveRecursively(true);
				// Both conditions give the combined offer, reAtomize alone gives re-atomize, and
				// otherwise ads only. For example, a ready ad with adsShowOnce false and reAtomize
				// true gives showReAtomize.
				if (isReadyAds && adsShowOnce && reAtomize != false)
				{
					currentPanel.SendMessage("showAdsAndReAtomize");
				}
				else if (reAtomize)
				{
					currentPanel.SendMessage("showReAtomize");
				}
				else
				{
					currentPanel.SendMessage("showAds");
				}
				Up();
				// Stored so that the adsGameCond branch of Check_Up_Down can call setAchieves with
				// it later.
				death = dead;
				return;
			}
		}
		if (condMission)
		{
			setAchieves(dead);
		}
	}
	
	public virtual void WatchVideo()
	{
		adsShowOnce = false;
		Down();
	}
	
	public virtual void disableBTNS()
	{
		ReAtomizerBtn.SetActiveRecursively(false);
		ElectronizerBtn.SetActiveRecursively(false);
		PhotonizerBtn.SetActiveRecursively(false);
	}
	
	public virtual void ReAtomizerBTN()
	{
		// Down sets playGame, so re-atomizing ends in the countdown.
		readFile.SendMessage("reAtomizer", 0);
		Down();
	}
	
	public virtual void ElectronizerBTN()
	{
		readFile.SendMessage("Electronizer", 0);
		ElectronizerBtn.SetActiveRecursively(false);
		PhotonizerBtn.SetActiveRecursively(false);
	}
	
	public virtual void PhotonizerBTN()
	{
		readFile.SendMessage("Photonizer", 0);
		PhotonizerBtn.SetActiveRecursively(false);
		ElectronizerBtn.SetActiveRecursively(false);
	}
	
	public virtual void callReatomizer()
	{
		ReAtomizerBtn.SetActiveRecursively(true);
	}
	
	public virtual void callElectronizer()
	{
		ElectronizerBtn.SetActiveRecursively(true);
	}
	
	public virtual void callPhotonizer()
	{
		PhotonizerBtn.SetActiveRecursively(true);
	}
	
	public virtual void setAchieves(StatOfDead dead)
	{
		int i;
		int goal;
		condMission = false;
		// Scans each goal array from its saved index to the end. Each goal the value strictly
		// exceeds adds a line. For example, Meter 350 against goals 100, 300, 500 adds "Ran 100"
		// and "Ran 300". AchieveString is never cleared, so repeat calls append to it.
		for (i = gameResources.meterIndex; i < gameResources.meterArray.length; i++)
		{
			goal = (int)gameResources.meterArray[i];
			if (Meter > goal)
			{
				AchieveString = AchieveString + ("Ran " + goal + "\n");
			}
		}
		for (i = gameResources.atomIndex; i < gameResources.atomArray.length; i++)
		{
			goal = (int)gameResources.atomArray[i];
			if (Atomic_Molecules > goal)
			{
				AchieveString = AchieveString + ("PickedUp " + goal + "\n");
			}
		}
		// For example, 350 m, 12 pickups and 40 s give 35000 + 120 + 400 = 35520.
		points = Meter * 100 + Atomic_Molecules * 10 + timeIncrease * 10f;
		for (i = gameResources.pointIndex; i < gameResources.pointArray.length; i++)
		{
			goal = (int)gameResources.pointArray[i];
			if (points > goal)
			{
				AchieveString = AchieveString + ("Earned " + goal + "\n");
			}
		}
		death = dead;
		// With any achievement, the missions panel shows and Next then leads to Dead. Otherwise
		// the death screen follows directly.
		if (AchieveString != string.Empty)
		{
			currentPanel = missionPanel;
			currentPanel.SetActiveRecursively(true);
			Up();
			missionWrite.SendMessage("setAchieve", AchieveString);
		}
		else
		{
			Dead(death);
		}
	}
	
	public virtual void Next()
	{
		Audio.SendMessage("Play", "buttonSFX");
		// Hides the missions panel at once, without sliding it.
		currentPanel.SetActiveRecursively(false);
		Dead(death);
	}
	
	public virtual void Dead(StatOfDead dead)
	{
		disableBTNS();
		// fall and cliff both map to "Hole". Any other value leaves currentDead unchanged.
		if (dead == StatOfDead.fall)
		{
			currentDead = "Hole";
		}
		else if (dead == StatOfDead.cliff)
		{
			currentDead = "Hole";
		}
		else if (dead == StatOfDead.obstacle)
		{
			currentDead = "Obstacle";
		}
		else if (dead == StatOfDead.nothing)
		{
			currentDead = "Nothing";
		}
		if (currentPanel == gameMenu)
		{
			currentPanel.SetActiveRecursively(false);
		}
		currentPanel = deadPanel;
		currentPanel.active = true;
		points = Meter * 100 + Atomic_Molecules * 10 + timeIncrease * 10f;
		// Clamps a negative score, and the negated test also catches NaN. For example, -5 m, 0
		// pickups and 10 s give -500 + 100 = -400, which becomes 0.
		if (!(points >= 0f))
		{
			points = 0f;
		}
		// Only direct children of the death panel are visited.
		foreach (Transform child in currentPanel.transform)
		{
			if (child.name == "typeOfDeath")
			{
				child.FindChild(currentDead).active = true;
			}
			else if (child.name == "Bar")
			{
				child.gameObject.SetActiveRecursively(true);
				child.FindChild("bar1").FindChild("Score").SendMessage("writeTxt", "[ffffff]" + points);
				child.FindChild("bar2").FindChild("Atomic Molecules").SendMessage("writeTxt", "[ffffff]" + Atomic_Molecules);
				// Negative distance is clamped here, so both the label and runResult get 0.
				if (Meter < 0)
				{
					Meter = 0;
				}
				child.FindChild("bar3").FindChild("Distance").SendMessage("writeTxt", "[ffffff]" + Meter);
			}
			else
			{
				child.gameObject.SetActiveRecursively(true);
			}
		}
		Up();
		// runResult[3] was set to 1 in Start and is sent along unchanged.
		runResult[0] = (int)points;
		runResult[1] = Meter;
		runResult[2] = Atomic_Molecules;
		// The new result goes to Readfile first, then the mission object checks for updates.
		readFile.SendMessage("checkNewScore", runResult);
		currMission.SendMessage("CheckUpdate");
	}
}
