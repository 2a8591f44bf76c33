// The splash and the menu.
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the splash and menu scenes through Play sessions driven by typed commands, then checks
/// which objects are found, component state, printed lines, the game's static fields and saved
/// data. Each test starts a new Play, which resets the game's statics. Passing an earlier session's
/// DataFolder acts as a restart that keeps what was saved. Commands run in the order given, and
/// waits advance game time, so the position of each wait decides what a following send or assertion
/// sees.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Paths are joined as plain strings, so each prefix ends with a slash; Panels becomes
	/// Menu/Camera/Anchor/GameUI/MainMenu/.
	/// </summary>
	const string UI = "Menu/Camera/Anchor/GameUI/";
	const string Panels = UI + "MainMenu/";

	[Fact]
	public void SplashStepsThroughFadeInLogoAndFadeOutToTheMenu()
	{
		// A 0.1 s wait is enough for the logo sound; each send then stands in for the end of one
		// animation step, and the menu scene still needs a short wait after the fade-out.
		var p = new Play().Do("wait 0.1");
		Assert.True(p.Printed("sound start LogoSFX"));
		p.Do("send UI onFinishFadingIn");
		Assert.True(Play.Active("UI/Logo"));
		p.Do("send UI onFinishLogo");
		Assert.True(Play.Active("UI/FadeOut"));
		p.Do("send UI onFinishFadingOut", "wait 0.1");
		Assert.True(p.Printed("scene Menu loaded"));

		// The timed logo fade loads the menu by itself after twice its rate.
		p = new Play().Do("wait 3.9");
		// Nothing is loaded at 3.9 s and the menu is loaded by 4.1 s, which places the timed load
		// between those two points.
		Assert.False(p.Printed("scene Menu loaded"));
		p.Do("wait 0.2");
		Assert.True(p.Printed("scene Menu loaded"));
	}

	[Fact]
	public void IntroMoviePlaysOnceASessionAndItsSkipLoadsTheGameOnce()
	{
		var p = new Play().Menu();
		Assert.Equal(1, p.Count("movie 1stTrack.mp4"));
		Assert.True(p.Printed("sound start menuMusic"));
		Assert.True(p.Printed("sound start gearMusic"));
		// goLoading is sent twice, but the collision sound is counted once, so the second call has
		// no effect.
		p.Do("send Menu/Intro goLoading", "send Menu/Intro goLoading");
		Assert.Equal(1, p.Count("sound start ColisionSFX"));
		// The menu's UICamera is switched off as soon as loading starts, before the game scene is
		// loaded after 2 s.
		Assert.False(Play.Get<UICamera>("Menu/Camera").enabled);
		p.Do("wait 2");
		Assert.True(p.Printed("scene GamePlayLowPolygons loaded"));
		// Reloading the menu in the same session leaves the movie count at one; only a new Play,
		// which resets the statics, would show it again.
		p.Do("load Menu");
		Assert.Equal(1, p.Count("movie 1stTrack.mp4"));
	}

	[Fact]
	public void PanelsOpenWithTheirCameraOnceTheCapsuleStopsAndGoBack()
	{
		// At 5 s the capsule is still playing, so CallStats is ignored; by 7 s the same call opens
		// Stats with its own camera and hides the gear.
		var p = new Play().Do("wait 5", "send Menu CallStats");
		Assert.False(Play.Active(Panels + "Stats"));
		p.Do("wait 2", "send Menu CallStats");
		Assert.True(Play.Active(Panels + "Stats"));
		Assert.True(Play.Get<Camera>("Menu/StatsCamera").enabled);
		Assert.False(Play.Active("Menu/Arms/Gear"));
		var storeCamera = Play.Get<Camera>("Menu/StoreCamera");
		// The store camera is moved to y 5 first, so the later check for y 0 shows that CallShop
		// puts it back in place.
		storeCamera.transform.position = new Vector3(0, 5, 0);
		p.Do("send Menu CallShop");
		Assert.Equal(0, storeCamera.transform.position.y);
		p.Do("send Menu disableCoinUI", "wait 0.3");
		Assert.True(Play.Active(Panels + "Coin"));
		Assert.False(Play.Active(Panels + "Store"));
		Assert.True(Play.Get<Camera>("Menu/CoinCamera").enabled);
		// Escape on the Coin panel goes back to Store and not to the main menu.
		p.Do("key Escape");
		Assert.True(Play.Active(Panels + "Store"));
		p.Do("send Menu CallAbout", "send Menu CallOption", "send Menu BackToMenu");
		Assert.True(Play.Active(Panels + "Options"));
		Assert.False(storeCamera.enabled);
		Assert.True(Play.Get<Animation>(UI + "MainMenu").IsPlaying("Down_UI"));
		// Each click counted here plays buttonSFX, so at least six are expected from the calls
		// above.
		Assert.True(p.Count("sound start buttonSFX") >= 6);
		p.Do("key Escape");
		Assert.True(Play.Active(UI + "Exit"));
		p.Do("send Menu exitGame");
		Assert.True(p.Printed("quit"));
	}

	[Fact]
	public void OptionsPagesAndTheLanguageChoiceIsKeptAfterARestart()
	{
		var p = new Play().Menu().Do("send Menu CallOption", "send Menu MusicSelection");
		Assert.True(Play.Active(Panels + "Music"));
		Assert.False(Play.Active(Panels + "Options/Btns"));
		// BackToMenu on the Music page returns to the options, and LangSelection then hides the
		// option buttons again.
		p.Do("send Menu BackToMenu", "send Menu LangSelection");
		Assert.True(Play.Active(Panels + "Options/Btns") == false && Play.Active(Panels + "Language"));
		p.Do("send Menu FrenchLanguage");
		Assert.Equal(2, gameResources.currentLanguage);
		// The new session resets currentLanguage to its launch value, so the 2 read here can only
		// come from the saved choice in the shared data folder.
		p = new Play(p.DataFolder);
		Assert.Equal(2, gameResources.currentLanguage);
		Assert.True(p.Printed("log: language : French"));
	}

	[Fact]
	public void FacebookButtonConnectsThenLogsOut()
	{
		string button = Panels + "Options/Btns/Facebook";
		var p = new Play().Menu().Do("send Menu CallOption");
		Assert.Equal("Connect", Play.Get<UILabel>(button + "/Label").text);
		// The 0.1 s wait lets the login finish before the flag and the label are read; a second
		// click reverses both.
		p.Do("send " + button + " OnClick", "wait 0.1");
		Assert.True(gameResources.isLogin);
		Assert.Equal("Logout", Play.Get<UILabel>(button + "/Label").text);
		Assert.True(p.Printed("label Message: ConnectSuccess"));
		p.Do("send " + button + " OnClick", "wait 0.1");
		Assert.False(gameResources.isLogin);
		Assert.Equal("Connect", Play.Get<UILabel>(button + "/Label").text);
		Assert.True(p.Printed("label Message: LogOutSuccess"));
	}

	[Fact]
	public void FirstShareOfTheDayGives3000AtomsOnceEvenAfterARestart()
	{
		var p = new Play().Menu();
		// A culture whose dates put the day first, with dots.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		// ShareFBAtoms is shown before the first share of the day and replaced by ShareOnFB once
		// the reward is given.
		p.Do("send Menu CallAchievements");
		Assert.True(Play.Active(Panels + "Achievements/ShareFBAtoms"));
		p.Do("send Menu CallFacebookSharing", "wait 0.1");
		Assert.True(p.Printed("label Message: Congratulations"));
		Assert.Equal(3000, PlayerPrefs.GetInt("AtomicMolecules"));
		Assert.True(Play.Active(Panels + "Achievements/ShareOnFB"));
		p.Do("send Menu CallFacebookSharing", "wait 0.1");
		Assert.True(p.Printed("label Message: thanksForSharing"));

		// After the restart the reward button stays hidden, and another share adds nothing: the
		// total is still 3000.
		p = new Play(p.DataFolder).Menu().Do("send Menu CallAchievements");
		Assert.False(Play.Active(Panels + "Achievements/ShareFBAtoms"));
		p.Do("send Menu CallFacebookSharing", "wait 0.1");
		Assert.False(p.Printed("label Message: Congratulations"));
		Assert.Equal(3000, PlayerPrefs.GetInt("AtomicMolecules"));
	}

	[Fact]
	public void FreeAtomsAdIsOfferedWhenReadyAndNotAgainThatDay()
	{
		var p = new Play().Menu();
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		// Without an AdsIsReady message the FreeAtoms button stays hidden on the Coin panel.
		p.Do("send Menu CallShop", "send Menu disableCoinUI", "wait 0.3");
		Assert.False(Play.Active(Panels + "Coin/FreeAtoms"));
		p.Do("post AdsIsReady", "send Menu GoToCoin");
		Assert.True(Play.Active(Panels + "Coin/FreeAtoms"));
		// Once an ad has been shown, leaving the Coin panel and coming back hides the offer.
		p.Do("send Menu DoneShowAds", "send Menu BackToStore", "send Menu GoToCoin");
		Assert.False(Play.Active(Panels + "Coin/FreeAtoms"));
	}

	[Fact]
	public void StatsShowTheSavedBestRun()
	{
		string folder = Path.Combine(Path.GetTempPath(), "game-test-stats-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		// The first three lines of MyFile are shown as Score, Distance and Atomic Molecules in
		// that order.
		File.WriteAllLines(Path.Combine(folder, "MyFile"), new[] { "48050", "475", "10", "1", "475", "10" });
		new Play(folder).Menu().Do("send Menu CallStats", "wait 0.1");
		Assert.Equal("[000000]Score : 48050\nDistance : 475\nAtomic Molecules : 10", Play.Get<UILabel>(Panels + "Stats/Content/Inner/StatsPanel/Label").text);
		// The file is closed once it is read.
		using (File.Open(Path.Combine(folder, "MyFile"), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
	}

	[Fact]
	public void ChoosingWorldAndCharacterLoadsTheRunThroughTheBarOrGoesBack()
	{
		// Play before any panel was opened slides the main menu down.
		var p = new Play().Menu().Do("send Menu CallPlay");
		Assert.True(Play.Get<Animation>(UI + "MainMenu").IsPlaying("Down_UI"));
		// Going back after choosing a world discards the choice, so LoadLevel leaves NewMainMenu
		// up and does not show Loading.
		p.Do("send Menu CallPlay1", "send Menu loadWorld3", "send Menu GoBackToMenu", "send Menu LoadLevel");
		Assert.True(Play.Active(UI + "NewMainMenu"));
		Assert.False(Play.Active(UI + "Loading"));
		p.Do("send Menu CallPlay1", "send Menu loadWorld2", "send Menu loadCharacter2");
		// loadWorld2 sets the world index to 1, one less than the number in the command, while
		// loadCharacter2 sets the character to 2.
		Assert.Equal(1, Environment.world);
		Assert.Equal(2, ChangeTexture.character);
		Assert.True(Play.Get<Animation>(UI + "Loading").IsPlaying("Left"));
		// The bar reaches 100% and the log shows 0.9 within 0.5 s, but the game scene loads only
		// after a further second.
		p.Do("send Menu LoadLevel", "send Menu playLoadBar", "wait 0.5");
		Assert.True(p.Printed("log: Laoding : 0.9"));
		Assert.Equal("100%", Play.Get<UILabel>(UI + "Loading/Bar").text);
		Assert.False(p.Printed("scene GamePlayLowPolygons loaded"));
		p.Do("wait 1");
		Assert.True(p.Printed("scene GamePlayLowPolygons loaded"));
		Assert.True(Play.Active("professor/Professor2_Skeleton"));
		Assert.False(Play.Active("professor/Professor1_Skeleton"));
	}

	[Fact]
	public void WorldsUnlockOnceTheSavedBestScoreReaches1000Points()
	{
		var p = new Play().Menu().Do("send Menu CallPlay1");
		Assert.True(Play.Active(UI + "Loading/Worlds/World2/lock"));
		Assert.True(Play.Active(UI + "Loading/Worlds/World3/lock"));
		// A run that hits the rock scores 6000 or more.
		new Play(p.DataFolder).Run().To(100).Do("wait 2");
		// A third session on the same folder reads the saved best, so both lock icons are gone and
		// World2's hover colour is white.
		new Play(p.DataFolder).Menu().Do("send Menu CallPlay1");
		Assert.False(Play.Active(UI + "Loading/Worlds/World2/lock"));
		Assert.False(Play.Active(UI + "Loading/Worlds/World3/lock"));
		Assert.Equal(Color.white.ToString(), Play.Get<HoverColor>(UI + "Loading/Worlds/World2").hover.ToString());
	}

	[Fact]
	public void CheatCodeUpRightRightLeftLeftDownShowsTheCheat()
	{
		// The last up breaks the sequence, so the code state stays at one and the cheat does not
		// show.
		var p = new Play().Menu().Do("swipe up", "swipe right", "swipe right", "swipe left", "swipe left", "swipe up");
		Assert.Equal(CodeState.one, Play.Get<Hack>("Hack").codeState);
		Assert.False(Play.Active("Hack/Cheat"));
		// The down swipe with argument 5 between the two rights does not break the sequence; the
		// final down completes it.
		p.Do("swipe up", "swipe right", "swipe down 5", "swipe right", "swipe left", "swipe left", "swipe down");
		Assert.True(Play.Active("Hack/Cheat"));
	}

	[Fact]
	public void ArabicLabelsAreShownRightToLeft()
	{
		new Play().Menu().Do("send Menu CallAbout", "wait 0.1");
		// The expected strings are stored in reversed character order, and both the TextMesh title
		// and the GUIText subtitle use it.
		Assert.Equal("٢٠١٤ ةبعللا لوح", Play.Get<TextMesh>(Panels + "About/Title").text);
		Assert.Equal("3 ءاملع", Play.Get<GUIText>(Panels + "About/Subtitle").text);
	}
}
