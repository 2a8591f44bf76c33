/*
 * Drives the menu scene: Awake finds the menu panels under the camera, and button and notification
 * messages switch which panel is visible and start the gameplay scene loading in the background.
 * Two fields carry the state. currentPanel is the panel shown inside the menu, swapped by the
 * Call* and BackTo* methods. CurrentCenter is the screen root that slide animations play on.
 * Loading begins in playLoadBar, Update forwards its progress to the loading screen, and
 * ActivateScene releases the scene one second later. Facebook login, the share reward and the ad
 * offer go through NotificationCenter and SendMessage, and the reward and ad offer are limited to
 * one per day by day counts kept in SaveAndLoad.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class SwitchScene : MonoBehaviour {
	
	public Transform fadeOut;
	public Transform fadeIn;
	private bool moveUp;
	private bool moveDown;
	private GameObject GameMenu;
	private GameObject Option; 
	private GameObject OptionBtns;
	private GameObject OptionLanguage;
	private GameObject OptionMusic;
	private GameObject Stats;
	private GameObject Achievements;
	private GameObject About;
	private GameObject Coin;
	private GameObject Store;
	/// <summary>
	/// The panel currently shown inside the menu; every opener hides it before showing its own, so
	/// it starts as Option rather than null.
	/// </summary>
	private GameObject currentPanel;
	/// <summary>
	/// Set once by ActivateScene so that Update stops polling loadOp and does not start the
	/// coroutine again on later frames.
	/// </summary>
	private bool activateScene;
	/// <summary>
	/// Root that slide animations play on: MainMenu after any panel opener or CallMenu, Loading
	/// once loading starts, and null before either.
	/// </summary>
	private GameObject CurrentCenter;
	private GameObject MainMenu;
	private GameObject NewMainMenu;
	private GameObject Loading;
	private Transform World2;
	private Transform World3;
	private Transform Music;
	private Transform Sound;
	/// <summary>
	/// Read and cleared by LoadLevel: when true, LoadLevel returns to the menu instead of showing
	/// the loading screen.
	/// </summary>
	public bool back = false;
	public bool backMenu = false;
	private GameObject Audio;
	private GameObject facebook;
	
	public float counter;
	/// <summary>
	/// Set by playLoadBar; while it is non-null and activation has not started, Update reports its
	/// progress to the loading screen.
	/// </summary>
	public AsyncOperation loadOp;
	
	public GameObject MenuLabel;
	
	public GameObject Transparent;
	
	public GameObject CoinUI;
	public Camera StoreCamera;
	public Camera CoinCamera;
	public Camera StatsCamera;
	public Camera AchievementsCamera;
	public GameObject ShareOnFB;
	public GameObject ShareFBAtoms;
	public GameObject promptScreen;
	public GameObject exitScreen;
		
	public MeshRenderer rendMesh;
	public Animation Capsule;
	
	/// <summary>
	/// Set by the AdsIsReady notification and never reset here; GoToCoin offers an ad only once it
	/// is true.
	/// </summary>
	private bool isReadyAds = false;
	
	public void Awake(){
		// The path Camera, its first child, GameUI, then MainMenu must exist; FindChild returns
		// null for a missing name, and the following .gameObject then throws.
		Transform UI = transform.FindChild("Camera").GetChild(0);
		Transform MainUI = UI.FindChild("GameUI");
		Transform menu = MainUI.FindChild("MainMenu");
		MainMenu = menu.gameObject;
		Loading = MainUI.FindChild("Loading").gameObject;	
		NewMainMenu = MainUI.FindChild("NewMainMenu").gameObject;
		// CallMenu shows the main menu under this name.
		GameMenu = NewMainMenu;
		
		CurrentCenter = null;
		Option = menu.FindChild("Options").gameObject;
		OptionBtns = Option.transform.FindChild("Btns").gameObject;
		OptionMusic = menu.FindChild("Music").gameObject;
		OptionLanguage = menu.FindChild("Language").gameObject;
		About = menu.FindChild("About").gameObject;
		Coin = menu.FindChild("Coin").gameObject;
		Store = menu.FindChild("Store").gameObject;
		Achievements = menu.FindChild("Achievements").gameObject;
		Stats = menu.FindChild("Stats").gameObject;
							
		currentPanel = Option;
		fadeIn.active = true;
		
		// Registers for four notifications whose names match methods below; AdsIsReady is
		// registered later, in Start.
		NotificationCenter.DefaultCenter().AddObserver(this,"connectFB");
		NotificationCenter.DefaultCenter().AddObserver(this,"connectFBSuccess");
		NotificationCenter.DefaultCenter().AddObserver(this,"logoutFB");
		NotificationCenter.DefaultCenter().AddObserver(this,"logoutFBSuccess");
				
	}		
	
	/// <summary>
	/// facebook is only assigned in Start, so this and logoutFB rely on Start having run.
	/// </summary>
	public void connectFB(){
		facebook.SendMessage("connectToFB");
	}
	
	public void connectFBSuccess(){

		gameResources.isLogin = true;
		// The login prompt is shown only while Options is the current panel.
		if(currentPanel == Option){
			promptScreen.SetActiveRecursively(true);
			promptScreen.SendMessage("fb_message3");
		}
		
	}
	

	
	public void AdsIsReady(){
		isReadyAds = true;
	}
	
	public void showExitScreen(){
		exitScreen.SetActiveRecursively(true);
	}
	
	public void exitGame(){
		Application.Quit();
	}
	
	public void logoutFB(){
		Debug.Log("logout from facebook");
		facebook.SendMessage("logoutFB");
	}
	
	public void logoutFBSuccess(){
		gameResources.isLogin = false;
		promptScreen.SetActiveRecursively(true);
		promptScreen.SendMessage("fb_message4");
	}
	
	/// <summary>
	/// Hides the Options buttons and shows the Language pane; BackTo_Option reverses this and the
	/// Music variant below.
	/// </summary>
	public void LangSelection(){
		OptionBtns.SetActiveRecursively(false);
		OptionLanguage.SetActiveRecursively(true);
		Debug.Log("language selection");
	}
	
	public void MusicSelection(){
		OptionBtns.SetActiveRecursively(false);
		OptionMusic.SetActiveRecursively(true);
	}
	
	public void BackTo_Option(){
		OptionMusic.SetActiveRecursively(false);
		OptionLanguage.SetActiveRecursively(false);
		OptionBtns.SetActiveRecursively(true);	
	}
	// Use this for initialization
	void Start () {
		// Audio and facebook are found by object name here; every method that plays a sound or
		// messages the Facebook listener depends on this.
		Audio = GameObject.Find("AudioController");
		Audio.SendMessage("PlayMusic","menuMusic");
		Audio.SendMessage("Play","GearSFX");		
		facebook = GameObject.Find("FacebookSNSListener");
		
		NotificationCenter.DefaultCenter().AddObserver(this,"AdsIsReady");
			
	}
	
	// Update is called once per frame
	void Update () {
	// Once ActivateScene sets activateScene, this block is skipped, so the coroutine is started
	// only once.
	if(loadOp != null && !activateScene)
		{
		
			Debug.Log("Laoding : "+loadOp.progress);
			Loading.SendMessage("loadProgress",loadOp.progress);
			
			if(loadOp != null){
				// With allowSceneActivation false, Unity holds an async load at 0.9 progress and
				// isDone stays false, so the 0.9 check is what triggers activation.
				if(loadOp.isDone || loadOp.progress >= 0.9f ){   
				    StartCoroutine(ActivateScene());
				}
			}
		}
		
		// Escape returns from Coin to Store. On the loading screen it only plays the click sound.
		// Anywhere else it opens the exit prompt.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Audio.SendMessage("Play","buttonSFX");
			if(currentPanel == Coin)
				BackToStore();
			else if(CurrentCenter != Loading)
				exitScreen.SetActiveRecursively(true);
		}
		
	}
	
	public void disablePromptScreen(){
		promptScreen.SetActiveRecursively(false);
	}
	
	public void disableExitScreen(){
		exitScreen.SetActiveRecursively(false);
	}
	
	public void doneSharing(){		
		
		
		
		// Today as a count of days, the same in every culture and month.
		int day = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
		Debug.Log("today is : "+day);
		// Example: the stored day is N and today is N+1, so 3000 atoms are added, N+1 is stored,
		// the plain share button returns and fb_message1 shows. A second share on the same day
		// only shows fb_message2.
		if(day !=  SaveAndLoad.GetInstance().getToday()){
			
			SaveAndLoad.GetInstance().setToday(day);			
			int addAtoms = 3000;			
			SaveAndLoad.GetInstance().AddMoreAtomicMolecules(addAtoms);
			FBNoAtoms();
			promptScreen.SetActiveRecursively(true);
			promptScreen.SendMessage("fb_message1");			
			
		}else{
			FBNoAtoms();
			promptScreen.SetActiveRecursively(true);
			promptScreen.SendMessage("fb_message2");
			
		}
		
			}
	
	
	public IEnumerator playLoadBar(){
		
		
		Audio.SendMessage("Play","LoadBarSFX");

		// loadOp is set before the first yield, so Update starts reporting progress on the next
		// frame, while activation waits for ActivateScene.
		loadOp = Application.LoadLevelAsync(gameResources.GamePlay);
		loadOp.allowSceneActivation = false;
		yield return loadOp;
		
	}
	
	public IEnumerator ActivateScene(){
		Debug.Log("switching");
		// Set before the wait because Update keeps running during that second and would otherwise
		// start this coroutine again.
		activateScene = true;
		Loading.SendMessage("completeProgress");
	    Debug.Log("wait seconds");
		// Gives the loading screen one second after completeProgress before the scene switches.
		yield return new WaitForSeconds(1);
		if(loadOp != null)
		loadOp.allowSceneActivation = true;
		
	}
	
	public void loadWorld1(){
		Environment.world = 0;
		AnimateLevels();
	}
	
	public void loadWorld2(){
		Environment.world = 1;
		AnimateLevels();
	}
	
	public void loadWorld3(){
		Environment.world = 2;
		AnimateLevels();
	}
	public void BackToMenu(){
								
		
		// With the Music or Language pane open, Back only returns to the Options buttons and the
		// menu stays up.
		if(OptionMusic.active || OptionLanguage.active){
			BackTo_Option();
		}else{
			Audio.SendMessage("Play","buttonSFX");
			CurrentCenter.animation.Play("Down_UI");
			
			Transparent.active = false;
			
			// Each panel camera is switched off and its y reset to 0, keeping x and z, the same
			// position its opener sets.
			StoreCamera.enabled = false;
			
			StoreCamera.transform.position = new Vector3(StoreCamera.transform.position.x,0,StoreCamera.transform.position.z);
			
			StatsCamera.enabled = false;
			
			StatsCamera.transform.position = new Vector3(StatsCamera.transform.position.x,0,StatsCamera.transform.position.z);
			
			AchievementsCamera.enabled = false;
			
			AchievementsCamera.transform.position = new Vector3(AchievementsCamera.transform.position.x,0,AchievementsCamera.transform.position.z);
			
			CoinCamera.enabled = false;
			
			
			CoinCamera.transform.position = new Vector3(CoinCamera.transform.position.x,0,CoinCamera.transform.position.z);
		}
	}
	
	public void BackToOption(){
		
		Audio.SendMessage("Play","buttonSFX");
		currentPanel.SetActiveRecursively(false);
		Option.SetActiveRecursively(true);
		currentPanel = Option;
	}
		
	
	public void BackToStore(){
		// Returns from Coin to Store, switching the store camera back on in the position CallShop
		// uses.
		StoreCamera.enabled = true;
			
		StoreCamera.transform.position = new Vector3(StoreCamera.transform.position.x,0,StoreCamera.transform.position.z);
			
		Audio.SendMessage("Play","buttonSFX");
		currentPanel.SetActiveRecursively(false);
		Store.SetActiveRecursively(true);		
		currentPanel = Store;

	
	}
	public void CallAchievements()
	{
		// Panel openers are ignored while the Capsule animation is playing.
		if(!Capsule.isPlaying)
		{
		// Every panel opener sets CurrentCenter to MainMenu; BackToMenu and AnimateUpUI play
		// animations on it, and BackToMenu, with no null check, throws if no panel was opened first.
		SendMessage("disableGear");
		CurrentCenter = MainMenu;
		
		AchievementsCamera.enabled = true;
		
		AchievementsCamera.transform.position = new Vector3(AchievementsCamera.transform.position.x,0,AchievementsCamera.transform.position.z);	
		
			MenuLabel.SetActiveRecursively(true);
			Audio.SendMessage("Play","buttonSFX");
			currentPanel.SetActiveRecursively(false);
			this.Achievements.SetActiveRecursively(true);
			currentPanel= this.Achievements;
		
		
		// Same day rule as doneSharing: before today's share the reward button is shown, after it
		// the plain share button.
		int day = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
		
		if(day !=  SaveAndLoad.GetInstance().getToday()){
			FBAtoms();
		}else{
			FBNoAtoms();
		}
		
		}
	}
	
	public void CallShop(){
		if(!Capsule.isPlaying)
		{
			Debug.Log("Call shop");
		SendMessage("disableGear");
		CurrentCenter = MainMenu;
		
		StoreCamera.enabled = true;
		
		StoreCamera.transform.position = new Vector3(StoreCamera.transform.position.x,0,StoreCamera.transform.position.z);	
		
			MenuLabel.SetActiveRecursively(true);
			Audio.SendMessage("Play","buttonSFX");
			currentPanel.SetActiveRecursively(false);
			Store.SetActiveRecursively(true);
			currentPanel = Store;
		}
		
	}
	
	public void CallOption(){
		if(!Capsule.isPlaying)
		{
		SendMessage("disableGear");
		CurrentCenter = MainMenu;
			MenuLabel.SetActiveRecursively(true);
			Audio.SendMessage("Play","buttonSFX");
			currentPanel.SetActiveRecursively(false);
			Option.SetActiveRecursively(true);
			currentPanel = Option;			
			// Closes the Music and Language panes, so Options always opens on its button list.
			BackTo_Option();
		}
		
	}
	
	private void FBAtoms(){
		ShareOnFB.active = false;
		ShareFBAtoms.active = true;
	}
	
	private void FBNoAtoms(){
		ShareOnFB.active = true;
		ShareFBAtoms.active = false;
	}
	
	public void CallStats(){
		if(!Capsule.isPlaying)
		{
		SendMessage("disableGear");
		CurrentCenter = MainMenu;
		
		StatsCamera.enabled = true;
		StatsCamera.transform.position = new Vector3(StatsCamera.transform.position.x,0,StatsCamera.transform.position.z);	
		
			MenuLabel.SetActiveRecursively(true);
			Audio.SendMessage("Play","buttonSFX");
			currentPanel.SetActiveRecursively(false);
			Stats.SetActiveRecursively(true);
			currentPanel = Stats;
		}
	}
	
	public void AnimateUpUI(){
					
		Transparent.active = true;
		// Unlike BackToMenu, this skips a null CurrentCenter; Transparent is still switched on.
		if(CurrentCenter)		
		CurrentCenter.animation.Play("UP_UI");
	}
		
	public void CallAbout(){
		if(!Capsule.isPlaying)
		{
		SendMessage("disableGear");
		CurrentCenter = MainMenu;
			MenuLabel.SetActiveRecursively(true);
			Audio.SendMessage("Play","buttonSFX");
			currentPanel.SetActiveRecursively(false);
			About.SetActiveRecursively(true);
			currentPanel = About;
		}
	}
	
	public IEnumerator disableCoinUI(){
				
		// Waits a quarter second before hiding CoinUI and moving to the Coin panel.
		yield return new WaitForSeconds(.25f);
		CoinUI.SetActiveRecursively(false);
		GoToCoin();
	}
	
	public void GoToCoin(){
		CoinCamera.enabled = true;
			
		CoinCamera.transform.position = new Vector3(CoinCamera.transform.position.x,0,CoinCamera.transform.position.z);
		
		Audio.SendMessage("Play","buttonSFX");
		currentPanel.SetActiveRecursively(false);
		Coin.SetActiveRecursively(true);
		
		int day = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
		
		// The ad offer is shown only when ads have reported ready and no ad was marked shown
		// today; DoneShowAds stores that day.
		if(day !=  SaveAndLoad.GetInstance().getShowAdsDate() && isReadyAds){
			Coin.SendMessage("AdsIsReady",true);
		}else{
			Coin.SendMessage("AdsIsReady",false);
			}
		
		
		Debug.Log("Go to Coin");
		currentPanel = Coin;
	}
	
	public void DoneShowAds(){
		Debug.Log("done showing ads");
		int day = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
		// Storing today's day count keeps GoToCoin from offering another ad until the day changes.
		SaveAndLoad.GetInstance().DoneShowAdsDate(day);
		
		
	}
	
	// Before any panel was opened CurrentCenter is null, and the main menu slides down instead.
	public void CallPlay(){
		Audio.SendMessage("Play","buttonSFX");
		(CurrentCenter ? CurrentCenter : MainMenu).animation.Play("Down_UI");
		
	}
	
	/// <summary>
	/// With Loading as CurrentCenter, Escape no longer opens the exit prompt.
	/// </summary>
	public void CallPlay1(){
		Audio.SendMessage("Play","buttonSFX");		
		Loading.SetActiveRecursively(true);	
		CurrentCenter = Loading;
	}
	
	public void CallPlay2(){
		Audio.SendMessage("Play","buttonSFX");
		(CurrentCenter ? CurrentCenter : MainMenu).animation.Play("Down_UI");
	}
	
	public void CallPlay3(){
		Audio.SendMessage("Play","buttonSFX");
		(CurrentCenter ? CurrentCenter : MainMenu).animation.Play("Down_UI");
	}
	public void CallPlay4(){
		Audio.SendMessage("Play","buttonSFX");
		(CurrentCenter ? CurrentCenter : MainMenu).animation.Play("Down_UI");
	}
	
	public void CallFacebookSharing(){
		Audio.SendMessage("Play","buttonSFX");
		facebook.SendMessage("ShareMessage");
	}
	
	public  void AnimateLevels(){
		// CurrentCenter must carry a Scratch component; loadWorld1 to loadWorld3 set
		// Environment.world to 0, 1 or 2 before calling this.
		Scratch script = (Scratch)CurrentCenter.GetComponent("Scratch");
		script.CompleteAnimation();
	}
	
	public  void ResetLevels(){
		Scratch script = (Scratch)CurrentCenter.GetComponent("Scratch");
		script.Reset();
	}
	
	public  void loadCharacter1(){
		Audio.SendMessage("Play","buttonSFX");
		ChangeTexture.character = 1;
		AnimateCharacters();
	}
	
	public  void loadCharacter2(){
		Audio.SendMessage("Play","buttonSFX");
		ChangeTexture.character = 2;
		AnimateCharacters();
	}
	
	public void loadCharacter3(){
		Audio.SendMessage("Play","buttonSFX");
	}
	
	public  void AnimateCharacters()
	{
		// GoBackToLevel and GoBackToMenu also end here, after setting back.
		CurrentCenter.animation.Play("Left");
	}
	
	public void CallMenu(){
		// The old center is hidden along with its children, then MainMenu is switched on without
		// them, so when MainMenu was the old center only its root comes back.
		CurrentCenter.SetActiveRecursively(false);
		GameMenu.SetActiveRecursively(true);
		currentPanel = GameMenu;
		MainMenu.active = true;
		CurrentCenter = MainMenu;
		
	}
	
	public  void LoadLevel()
	{
		// back is cleared on this path, so each GoBack call affects a single LoadLevel.
		if(!back){

			CurrentCenter.SetActiveRecursively(false);
			Loading.SetActiveRecursively(true);
			CurrentCenter = Loading;
			// Keeps the device screen from dimming or sleeping while the loading screen is up.
			iPhoneSettings.screenCanDarken = false;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}else{

			back = false;
			CallMenu();
			
		}
	}
	
	public  void GoBackToLevel()
	{
		back = true;
		AnimateCharacters();
	}
	
	public  void GoBackToMenu()
	{
		
		Audio.SendMessage("Play","buttonSFX");
		back = true;
		AnimateCharacters();
	}
	
	public  void playButtonSound()
	{
		Audio.SendMessage("Play","buttonSFX");
	}
	
	public void LoadGame(){		
		
	}
	public void CompleteAnimation(){
		
	}
	public  void playUpDownMenu(){
		
		Audio.SendMessage("Play","menuUpAndDownSFX");

	}
	
	public void stopLoadBar(){
		Audio.SendMessage("Stop","LoadBarSFX");
	}
	
	public void GoToWorld(){
		Application.LoadLevel(gameResources.GamePlay);
	}

	
	public void fade(int index){
		// The field now refers to the new instance, so a later call clones that instance instead
		// of the assigned prefab.
		fadeOut = (Transform)Instantiate (fadeOut, Vector3.zero,  Quaternion.identity);
		fadeOut script = (fadeOut)fadeOut.GetComponent("fadeOut");
		script.index = index;
		
	}
	
	public void RenderMesh(bool rend){
	}
	
	public void EnglishLanguage(){
		// Each language button sends its name to the object called Readfile, which is looked up by
		// name on every click.
		GameObject.Find("Readfile").SendMessage("saveLanguage","English");
	}
	
	public void ArabicLanguage(){
		GameObject.Find("Readfile").SendMessage("saveLanguage","Arabic");
	}
	
	public void FrenchLanguage(){
		GameObject.Find("Readfile").SendMessage("saveLanguage","French");
	}
	
	public void SpanishLanguage(){
		GameObject.Find("Readfile").SendMessage("saveLanguage","Spanish");
	}
	
	public void BrazilianLanguage(){
		GameObject.Find("Readfile").SendMessage("saveLanguage","Brasileiro");
	}
	
	public void RussianLanguage(){
		GameObject.Find("Readfile").SendMessage("saveLanguage","Russian");
	}
	
	public void BengaliLanguage(){
		GameObject.Find("Readfile").SendMessage("saveLanguage","Bengali");
	}
}
