/*
 * Drives the menus through the example host as a user would, with clicks, taps, key presses and
 * waits, and then checks the scene's objects, the saved PlayerPrefs and the records kept by the
 * service stubs: GA events, Facebook feeds, Twitter posts, the AdMob banner fields and the opened
 * URLs. Each test starts a game through Game.Start, Game.Upgrade or Game.Race, mostly on a fresh
 * prefs file seeded with only the keys it needs. Several tests start again on the same file to see
 * what a saved preference does on the next run. Game.Start does not reset the AdmobAd fields or
 * ButtonsManager.finishVideo, so tests that read those set them by hand first.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	/// <summary>
	/// Both are looked up by name each time they are read, so after a new start they reach
	/// whichever GeneralScript is active then.
	/// </summary>
	static GeneralScript General { get { return Game.Get<GeneralScript>("GeneralScript"); } }
	static ButtonsManager Buttons { get { return Game.Get<ButtonsManager>("GeneralScript"); } }

	[Fact]
	public void StartCountsTheStartAndShowsTheTitle()
	{
		string prefs = Game.Prefs();
		Game.Start(false, prefs);
		// Game.Start cleared the list before making the host, so this is the whole list from a
		// first start on an empty prefs file.
		Assert.Equal(new[] { "Host:", "EnterGame:01", "LevelRestart:00" }, GA.API.Design.events);
		Assert.Equal("Main Camera", GameObject.Find("TitleScreen(Clone)").transform.parent.name);
		Assert.True(GameObject.Find("Title(Clone)"));
		Assert.True(GameObject.Find("button_Arcade"));
		Assert.False(GameObject.Find("button_Continue"));
		Assert.True(Game.Playing("MenuSound"));
		Assert.Empty(Engine.errors);
		// This host is made directly rather than through Game.Start, so the GA events are kept and
		// the first start's prefs file is reused; EnterGame:02 is expected below.
		Host host = new Host(false, prefs);
		host.Wait(3.1f);
		// "wait x" and "hold UpArrow" both fail in float.Parse; for the hold, words.Last() is
		// "UpArrow". Act catches the FormatException, prints it and still returns true because
		// nothing quit.
		Assert.True(host.Act("wait x") && host.Act("hold UpArrow"));
		Assert.False(GameObject.Find("LoadingStartGame(Clone)"));
		Assert.Contains("EnterGame:02", GA.API.Design.events);
		Assert.Empty(Engine.errors);
		// FirstTime=0 and stopMusic=1 make a returning player with music off, who gets Continue
		// instead of Arcade.
		Game.Start(false, Game.Prefs("FirstTime=0", "stopMusic=1"));
		Assert.True(Shown("button_Continue"));
		Assert.False(Shown("button_Arcade"));
		Assert.False(Game.Playing("MenuSound"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ArcadeAndContinueLoadTheUpgradeScreen()
	{
		Host host = Game.Start();
		// Cleared by hand, since the banner state survives from earlier tests and would hide
		// whether Upgrade shows a banner late.
		AdmobAd.bannerShown = false;
		host.Click("button_Arcade");
		// Click runs exactly one frame, so this sees the loading screen straight after the click.
		Assert.True(Shown("Loading(Clone)"));
		host.Wait(0.7f);
		Assert.False(Shown("Loading(Clone)") || Shown("Title(Clone)") || Shown("TitleScreen(Clone)"));
		Assert.True(Shown("Upgrade(Clone)") && Shown("UpgradeDecor(Clone)") && Shown("Intro(Clone)"));
		Assert.True(Game.Get<CameraRotate>("Main CameraAll").enabled);
		Assert.False(Game.Get<SmoothFollowTitle>("Main CameraAll").enabled || AdmobAd.bannerShown);
		// The banner is still off at 0.7 s and on by 1.7 s, so it comes up after the Upgrade
		// screen has loaded.
		host.Wait(1);
		Assert.True(AdmobAd.bannerShown);
		Assert.Equal(AdmobAd.AdLayout.TOP_CENTER, AdmobAd.bannerLayout);
		Assert.Empty(Engine.errors);
		// FirstTime=0 skips the intro, so Upgrade opens without Intro(Clone).
		host = Game.Start(false, Game.Prefs("FirstTime=0"));
		host.Click("button_Continue");
		host.Wait(0.7f);
		Assert.True(Shown("Upgrade(Clone)"));
		Assert.False(Shown("Intro(Clone)") || Shown("Title(Clone)"));
		Assert.Equal("Upgrade", General.currentInterface);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CloseIntroClosesItAndEndsTheFirstTime()
	{
		Host host = Game.Start();
		host.Click("button_Arcade");
		host.Wait(1);
		host.Click("CloseIntro");
		Assert.False(Shown("Intro(Clone)"));
		Assert.Equal(0, General.firstTime);
		Assert.False(Buttons.interfataDeschisa);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void BuyingAnUpgradeTakesTheCoinsAndShowsTheNewPart()
	{
		// 50 coins with the bodykit at its starting level 2. The next level costs 20, so buying
		// leaves 30 coins and level 3.
		Host host = Game.Upgrade(false, Game.Prefs("totalCoinsForSpent=50"));
		host.Click("Bodykit");
		Assert.True(Shown("PopUpBuy(Clone)"));
		host.Click("NoBuy");
		Assert.False(Shown("PopUpBuy(Clone)"));
		Assert.Equal(50, General.totalCoinsForSpent);
		Assert.Equal(2, General.caroserieUpgrade);
		host.Click("Bodykit");
		host.Click("YesBuy");
		Assert.False(Shown("PopUpBuy(Clone)"));
		Assert.Equal(30, General.totalCoinsForSpent);
		Assert.Equal(3, General.caroserieUpgrade);
		Assert.True(Game.Get<CameraAnimationUpgrade>("Main CameraAll").cameraInAnimation);
		// The bought part starts the 0.5 s camera tween, and while cameraInAnimation is true a
		// click on another upgrade opens no popup. The old Caroserie2 is still shown at this
		// point.
		host.Click("Fuel");
		Assert.False(Shown("PopUpBuy(Clone)"));
		Assert.True(Shown("Caroserie2"));
		// 0.6 s is 18 frames, past the 0.5 s tween, so CameraAnimationComplete has swapped the
		// parts and reset the button materials.
		host.Wait(0.6f);
		Assert.False(Game.Get<CameraAnimationUpgrade>("Main CameraAll").cameraInAnimation);
		Assert.True(Shown("Caroserie3") && Shown("Motor5") && Shown("RoataFL5"));
		Assert.False(Shown("Caroserie2") || Shown("Motor4") || Shown("RoataFL4"));
		Assert.Equal("Bodykit3", Game.Get<Renderer>("Bodykit").material.name);
		Assert.Equal("Fuel2", Game.Get<Renderer>("Fuel").material.name);
		// With the animation over and 30 coins left, the Fuel popup opens again.
		host.Click("Fuel");
		Assert.True(Shown("PopUpBuy(Clone)"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CarSelectGoesBackToUpgradeAndUpgradeToTheTitle()
	{
		Host host = Game.Upgrade();
		host.Click("button_PlaySelect");
		host.Wait(1);
		Assert.True(Shown("CarSelect(Clone)") && Shown("SelectBike(Clone)"));
		Assert.False(Shown("Upgrade(Clone)"));
		host.Click("button_Back");
		host.Wait(1);
		Assert.True(Shown("Upgrade(Clone)"));
		Assert.False(Shown("CarSelect(Clone)") || Shown("SelectBike(Clone)"));
		Assert.True(AdmobAd.bannerShown);
		host.Click("button_Back");
		host.Wait(0.7f);
		Assert.True(Shown("Title(Clone)") && Shown("TitleScreen(Clone)"));
		Assert.False(Shown("Upgrade(Clone)") || AdmobAd.bannerShown);
		Assert.Equal("TitleScreen", General.currentInterface);
		Assert.True(Game.Get<SmoothFollowTitle>("Main CameraAll").enabled);
		Assert.False(Game.Get<CameraRotate>("Main CameraAll").enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PlayStartSavesTheUpgradesAndLoadsTheRace()
	{
		// 20 coins buy fuel level 3 and leave 0. The prefs are checked only after play_Start, the
		// step that saves them.
		Host host = Game.Upgrade(false, Game.Prefs("totalCoinsForSpent=20"));
		host.Click("Fuel");
		host.Click("YesBuy");
		host.Wait(1.5f);
		Assert.True(AdmobAd.bannerShown);
		host.Click("play_Start");
		host.Wait(1);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.False(AdmobAd.bannerShown);
		Assert.Equal(3, PlayerPrefs.GetInt("combustibilUpgrade"));
		Assert.Equal(0, PlayerPrefs.GetInt("totalCoinsForSpent"));
		Assert.True(Game.Playing("GameSound"));
		Assert.False(Game.Playing("MenuSound"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EscapeOnTheTitleAsksYesOrNoToExit()
	{
		Host host = Game.Start();
		// "press Escape" is Hold for FrameTime: Math.Round(1) gives one frame with the key down.
		host.Act("press Escape");
		Assert.True(Shown("ExitScreen(Clone)"));
		Assert.False(Shown("Left") || Shown("Right"));
		host.Click("No");
		Assert.False(Shown("ExitScreen(Clone)"));
		Assert.True(Shown("Left") && Shown("Right"));
		// Escape only opens the exit screen, so quitting stays false until Yes is clicked.
		host.Act("press Escape");
		Assert.False(Application.quitting);
		host.Click("Yes");
		Assert.True(Application.quitting);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SoundOptionsStopAndResumeAndAreSavedWithTheLevel()
	{
		// Fuel level 0 gives the shortest race, so the 21 s hold and 3.5 s wait below end it and
		// bring up RestartLevel, which this test needs.
		string prefs = Game.Prefs("combustibilUpgrade=0");
		Host host = Game.Start(false, prefs);
		host.Click("OptionsButton");
		Assert.True(Shown("AudioMenu(Clone)") && Shown("StopMusic") && Shown("StopFx"));
		Assert.False(Shown("PlayMusic") || Shown("PlayFx") || Shown("Left"));
		host.Click("StopMusic");
		Assert.False(Game.Playing("MenuSound") || Shown("StopMusic"));
		host.Click("PlayMusic");
		Assert.True(Game.Playing("MenuSound") && Shown("StopMusic"));
		host.Click("StopFx");
		Assert.Equal(1, Buttons.stopFx);
		Assert.False(Game.Playing("hitbutton") || Shown("StopFx"));
		host.Click("PlayFx");
		Assert.Equal(0, Buttons.stopFx);
		Assert.True(Shown("StopFx"));
		// Music is left off so the saved value can be checked after the race and on the next
		// start.
		host.Click("StopMusic");
		host.Click("OkSound");
		Assert.False(Shown("AudioMenu(Clone)") || Buttons.interfataDeschisa);
		Assert.True(Shown("Left") && Shown("Right"));
		host.Click("button_Arcade");
		host.Wait(1);
		host.Click("CloseIntro");
		host.Click("play_Start");
		host.Wait(1);
		host.Hold("UpArrow", 21);
		host.Wait(3.5f);
		host.Click("RestartLevel");
		Assert.Equal(1, PlayerPrefs.GetInt("stopMusic"));
		Assert.Empty(Engine.errors);
		// A new start on the same prefs file: the saved stopMusic keeps the menu music silent, and
		// the options screen opens on PlayMusic.
		host = Game.Start(false, prefs);
		Assert.False(Game.Playing("MenuSound"));
		host.Click("OptionsButton");
		Assert.True(Shown("PlayMusic") && Shown("StopFx"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StatsShowTheTotalsAndTheBestDistance()
	{
		// Values with a dot are written as floats by Game.Prefs, and the stats show them with an m
		// suffix.
		Host host = Game.Start(false, Game.Prefs("totalCoinsStatistics=42", "totalDistanceStatistics=1234.6", "bestRecordDistance=567.5"));
		host.Click("StatsButton");
		Assert.Equal("42", Text("TotalCoinsStatistics"));
		Assert.Equal("1234.6m", Text("TotalDistanceStatistics"));
		Assert.Equal("567.5m", Text("BestDistanceStatistics"));
		Assert.False(Shown("Left") || Shown("Right"));
		host.Click("OkStats");
		Assert.False(Shown("StatsMenu(Clone)") || Buttons.interfataDeschisa);
		Assert.True(Shown("Left") && Shown("Right"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ShareFeedsTheBestDistanceAndLogsTheSuccess()
	{
		Host host = Game.Start(false, Game.Prefs("bestRecordDistance=567.5"));
		host.Click("StatsButton");
		host.Click("ShareStats");
		// 0.2 s is six frames. The Facebook stub answers Feed on the next frame, and Init finished
		// during Game.Start's one-second wait.
		host.Wait(0.2f);
		// Single holds because Game.Start cleared the feeds. The stats screen's share sends the
		// best distance instead of the default text.
		Assert.Contains("My best distance is 567.5m", Facebook.FB.feeds.Single());
		Assert.EndsWith("Share Success", FbFunctions.logMessage);
		Assert.Contains("FB: Succes", GA.API.Design.events);
		Assert.Empty(Engine.errors);
		// In touch mode FacebookBtn posts the default feed and opens no URL. With a mouse, the
		// same button opens the page, as the first URL in the links test shows.
		host = Game.Start(true);
		host.Act("touch FacebookBtn");
		host.Wait(0.2f);
		Assert.Contains("Endless off-road racing paths", Facebook.FB.feeds.Single());
		Assert.Contains("FB: Succes", GA.API.Design.events);
		Assert.Empty(Application.openedURLs);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ShareErrorIsLogged()
	{
		Host host = Game.Start();
		// Set after Game.Start, which clears it, so only this feed fails.
		Facebook.FB.FeedError = "Feed refused";
		host.Click("StatsButton");
		host.Click("ShareStats");
		host.Wait(0.2f);
		Assert.EndsWith("Error on facebook call\n Feed refused", FbFunctions.logMessage);
		Assert.Contains("FB: Error", GA.API.Design.events);
		Assert.DoesNotContain("FB: Succes", GA.API.Design.events);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LinksOpenTheirAddressWithTheirEvent()
	{
		// Fuel level 0 again, so that after the pause, the 5 s wait and the 21 s hold the race is
		// lost and MoreGamesLost can be clicked.
		Host host = Game.Start(false, Game.Prefs("combustibilUpgrade=0"));
		foreach (string link in new[] { "FacebookBtn", "MoreGamesTitle", "CyneNor", "GooglePlay" }) host.Click(link);
		host.Click("button_Arcade");
		host.Wait(1);
		host.Click("CloseIntro");
		host.Click("MoreGamesUpgrade");
		host.Click("play_Start");
		host.Wait(1);
		host.Hold("UpArrow", 1);
		host.Click("Pause");
		host.Click("MoreGamesInGame");
		host.Click("ResumeLevel");
		host.Wait(5);
		host.Hold("UpArrow", 21);
		host.Wait(3.5f);
		host.Click("MoreGamesLost");
		string more = "http://www.moregames.example/?utm_source=&utm_medium=";
		Assert.Equal(new[] { "https://www.facebook.com/TorleVik.ro", more + "more-games-titleScreen&utm_campaign=truck-on-the-run", more + "logo&utm_campaign=truck-on-the-run",
			"https://play.google.com/store/apps/details?id=com.torlevik.truckontherun", more + "more-games-Upgrade&utm_campaign=truck-on-the-run",
			more + "more-games-InGame&utm_campaign=truck-on-the-run", more + "more-games-Lost&utm_campaign=truck-on-the-run" }, Application.openedURLs);
		// The filter picks the link events out of the rest of the GA events. Their order matches
		// the click order, one event for each URL above.
		Assert.Equal(new[] { "Facebook:Web", "MoreGames:Title", "Logo", "Google Play", "MoreGames:Upgrade", "MoreGames:InGame", "MoreGames:Lost" },
			GA.API.Design.events.Where(e => e.Contains(":W") || e.StartsWith("More") || e == "Logo" || e == "Google Play"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FreeCoinsTapPlaysTheRewardVideo()
	{
		// The flag is static and not reset by Game.Start, so it is cleared first.
		ButtonsManager.finishVideo = false;
		Host host = Game.Upgrade(true);
		host.Act("touch GetFreeCoins");
		// Six frames covers the three that the Heyzap stub takes to report show, result and hide
		// for an incentivized ad.
		host.Wait(0.2f);
		Assert.True(ButtonsManager.finishVideo);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TwitterTapPostsTheMessageWithThePlayLink()
	{
		Host host = Game.Upgrade(true);
		// TwitterSNS records the post at once, so no wait is needed, and Single holds because
		// Game.Start cleared the posts.
		host.Act("touch TwitterBtn");
		Assert.Equal("message: Check out the endless off-road racing paths as you download and play Truck on the Run https://play.google.com/store/apps/details?id=com.torlevik.truckontherun",
			TwitterSNS.Instance().posts.Single());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TouchTapsWorkTheButtonsAndClicksDoNot()
	{
		Host host = Game.Start(true, Game.Prefs("totalCoinsForSpent=20"));
		// In touch mode a mouse click does nothing, so no loading screen appears until the tap.
		host.Click("button_Arcade");
		Assert.False(Shown("Loading(Clone)"));
		host.Act("touch button_Arcade");
		host.Wait(1);
		host.Act("touch CloseIntro");
		host.Act("touch Fuel");
		host.Act("touch YesBuy");
		// As with the click, 20 coins buy fuel level 3.
		Assert.Equal(3, General.combustibilUpgrade);
		host.Wait(0.6f);
		host.Act("touch play_Start");
		host.Wait(1);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PointerFeedbackScalesSwapsAndShowsTheHand()
	{
		Host host = Game.Start();
		SpriteRenderer options = Game.Get<SpriteRenderer>("OptionsButton");
		Input.mousePosition = host.ScreenPoint("button_Arcade");
		host.Frame();
		// 0.072 is 0.9 of the 0.08 scale, the same factor Host gives its race controls through
		// ButtonPressEffectTouch.
		Assert.Equal(0.072f, GameObject.Find("button_Arcade").transform.localScale.x, 4);
		Assert.Equal("Hand", Cursor.current.name);
		Assert.Equal("OptionsButtonUp", options.sprite.name);
		Input.mousePosition = host.ScreenPoint("OptionsButton");
		host.Frame();
		Assert.Equal("OptionsButtonDown", options.sprite.name);
		Assert.Equal(0.08f, GameObject.Find("button_Arcade").transform.localScale.x, 4);
		Input.mousePosition = host.ScreenPoint("GooglePlay");
		host.Frame();
		host.Frame();
		Assert.Contains("Texture: Hand", GUI.drawn);
		Assert.False(Screen.showCursor);
		// A point away from every button restores the scale, the Up sprite, the normal cursor and
		// the system cursor.
		Input.mousePosition = new Vector3(5, 5, 0);
		host.Frame();
		host.Frame();
		Assert.Equal("Normal", Cursor.current.name);
		Assert.Equal(0.08f, GameObject.Find("button_Arcade").transform.localScale.x, 4);
		Assert.Equal("OptionsButtonUp", options.sprite.name);
		Assert.DoesNotContain("Texture: Hand", GUI.drawn);
		Assert.True(Screen.showCursor);
		Assert.Empty(Engine.errors);
		host = Game.Race();
		Transform pedal = GameObject.Find("Accelerate").transform;
		// Accelerate is one of Host's Control buttons: scaleUp 0.08, scaleDown 0.08 × 0.9 = 0.072.
		Input.mousePosition = host.ScreenPoint("Accelerate");
		host.Frame();
		Assert.Equal(0.072f, pedal.localScale.x, 4);
		Input.mousePosition = new Vector3(5, 5, 0);
		host.Frame();
		Assert.Equal(0.08f, pedal.localScale.x, 4);
		Assert.Empty(Engine.errors);
		host = Game.Start(true);
		// A touch that has only begun, with no Ended phase yet, already shrinks the button.
		Input.touches = new[] { new Touch(host.ScreenPoint("button_Arcade"), TouchPhase.Began) };
		host.Frame();
		Assert.Equal(0.072f, GameObject.Find("button_Arcade").transform.localScale.x, 4);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CountdownAdsStartsTheMenuMusicAndABottomBanner()
	{
		Host host = Game.Start();
		// The flags are cleared and the music stopped so that only the coroutine can turn them on
		// again. Nothing shows at 0.5 s and both are on by 1.1 s.
		AdvertisementManager.showBannerAdd = AdmobAd.bannerShown = false;
		GeneralScript.soundManagerRef.stopLoopSounds();
		Buttons.StartCoroutine(Buttons.CountdownAds());
		host.Wait(0.5f);
		Assert.False(Game.Playing("MenuSound") || AdmobAd.bannerShown);
		host.Wait(0.6f);
		Assert.True(Game.Playing("MenuSound") && AdmobAd.bannerShown);
		Assert.Equal(AdmobAd.AdLayout.Bottom, AdmobAd.bannerLayout);
		Assert.Empty(Engine.errors);
	}

	// the popup opens only when the upgrade is not maxed and the coins reach the next price (50 for level 5)
	[Theory]
	[InlineData("Engine", "motorUpgrade")]
	[InlineData("Fuel", "combustibilUpgrade")]
	[InlineData("WheelsUp", "rotiUpgrade")]
	[InlineData("Bodykit", "caroserieUpgrade")]
	public void UpgradePopupOnlyWhenNotMaxedAndAffordable(string button, string level)
	{
		// Three cases for each button: level 5 with 100 coins is maxed, level 4 with 49 coins is
		// one short of the price of 50, and level 4 with 50 coins is the only case that opens the
		// popup.
		foreach (string[] prefs in new[] { new[] { "=5", "=100" }, new[] { "=4", "=49" }, new[] { "=4", "=50" } })
		{
			Host host = Game.Upgrade(false, Game.Prefs(level + prefs[0], "totalCoinsForSpent" + prefs[1]));
			host.Click(button);
			Assert.Equal(prefs[1] == "=50", Shown("PopUpBuy(Clone)"));
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void TapThatMoved30PixelsIsNoTap()
	{
		Host host = Game.Start(true);
		host.Act("touch button_Arcade");
		host.Wait(1);
		Vector2 at = host.ScreenPoint("CloseIntro");
		// Tap presses at the first point and lifts at the second. Moving 30 px means no tap and
		// the intro stays; moving 29 px counts as a tap and closes it.
		host.Tap(at + new Vector2(0, 30), at);
		Assert.True(Shown("Intro(Clone)"));
		host.Tap(at + new Vector2(0, 29), at);
		Assert.False(Shown("Intro(Clone)"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EscapeGoesBackOrAsksToExitUnlessADialogIsOpen()
	{
		Host host = Game.Upgrade(false, Game.Prefs("totalCoinsForSpent=20"));
		host.Click("button_PlaySelect");
		host.Wait(1);
		host.Act("press Escape");
		host.Wait(1);
		Assert.True(Shown("Upgrade(Clone)"));
		Assert.False(Shown("CarSelect(Clone)"));
		host.Click("Fuel");
		// With the buy popup open, Escape does not go back, so no loading starts.
		host.Act("press Escape");
		Assert.False(Shown("Loading(Clone)"));
		host.Click("NoBuy");
		host.Act("press Escape");
		host.Wait(3.1f);
		Assert.True(Shown("TitleScreen(Clone)"));
		// The second Escape, with the exit screen already open, makes no second copy of it.
		host.Act("press Escape");
		host.Act("press Escape");
		Assert.Single(Engine.Objects, o => o.name == "ExitScreen(Clone)");
		Assert.Empty(Engine.errors);
	}

	// a click's sound stops at once when fx are off
	[Theory]
	[InlineData(false, "button_Arcade")]
	[InlineData(false, "StatsButton")]
	[InlineData(true, "OptionsButton")]
	public void FxAreSilencedRightAfterTheyStartWhenOff(bool touch, string button)
	{
		// With stopFx=1 a click still adds the hitbutton source, but the sound is stopped straight
		// away. Press picks a click or a touch from isPc.
		Host host = Game.Start(touch, Game.Prefs("stopFx=1"));
		Game.Press(host, button);
		Assert.Contains(GameObject.Find("GeneralScript").GetComponents<AudioSource>(), s => s.clip.name == "hitbutton");
		Assert.False(Game.Playing("hitbutton"));
		Assert.Empty(Engine.errors);
	}
}
