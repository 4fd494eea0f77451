/*
 * Exercises the menu controllers one screen at a time: main menu, quit and settings popups, ad
 * removal, mission and level selection with its car and upgrade gates, car upgrades and the
 * rewarded video. Helpers build a controller with the fields its scene would wire, run one frame
 * and return it. Tests then call its button methods directly and advance Host's clock to see which
 * scene loads and when, reading progress and purchases back from PlayerPrefs keys such as
 * CurrentLevel, TotalCoins and Car1_Engine.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Load starts hidden while the store button and the ad object start shown, so each test sees
	/// what the controller changes on its first frame.
	/// </summary>
	MainMenuUiController Menu()
	{
		MainMenuUiController m = Go("UI Root", typeof(AudioSource)).AddComponent<MainMenuUiController>();
		m.Load = Panel("Load");
		m.StoreButton = Go("StoreButton");
		m.adssObj = Go("Ads");
		Host.Frame();
		return m;
	}

	[Fact]
	public void MainMenu_FirstPlayShowsLoadingThenTheTutorial()
	{
		// Two Music objects go in, and the menu leaves just one of them.
		Tagged(Go("Music"), "Music");
		Tagged(Go("Music"), "Music");
		Time.timeScale = 0;
		MainMenuUiController m = Menu();
		// Without the Tutorial flag, the store button is hidden and Play leads to Tutorial_Level:
		// the Load panel shows by 0.3 s, there is still no load at 1.1 s, and the load happens by
		// 1.3 s.
		Assert.False(m.StoreButton.activeSelf);
		Assert.Single(GameObject.FindGameObjectsWithTag("Music"));
		Assert.Equal(1, Time.timeScale);
		m.Play();
		Host.Run(0.3f);
		Assert.True(m.Load.activeSelf);
		Host.Run(0.8f);
		Assert.Null(Scene);
		Host.Run(0.2f);
		Assert.Equal("Tutorial_Level", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenu_AfterTutorial_ShowsStoreOpensPagesAndPlaysCarSelection()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		MainMenuUiController m = Menu();
		Assert.True(m.StoreButton.activeSelf);
		m.ratePressed();
		m.moreGamesPressed();
		m.Game1Pressed();
		m.Game2Pressed();
		m.Game3Pressed();
		Host.Run(0.3f);
		// Each of the five buttons opens its own address within 0.3 s.
		Assert.Equal(5, Host.URLs.Distinct().Count());
		m.Play();
		Host.Run(0.3f);
		Assert.Equal("CarSelection", Scene);
	}

	[Theory]
	[InlineData(0, "Car_Upgradation")]
	[InlineData(1, "MissionSelection")]
	public void MainMenu_StoreAndFader(int button, string scene)
	{
		MainMenuUiController m = Menu();
		if (button == 0) m.Store(); else m.PlayFaderCompleteCB();
		Host.Run(0.45f);
		// Store waits between 0.45 and 0.55 s before loading, while the fader callback has already
		// loaded MissionSelection by 0.45 s.
		Assert.Equal(button == 0 ? null : scene, Scene);
		Host.Run(0.1f);
		Assert.Equal(scene, Scene);
	}

	[Fact]
	public void QuitDialog_EscapeOpensAndCloses_NoCloses_YesQuits()
	{
		Host.Prefab("QuitUI", () => Tagged(Go("Quit"), "QuitUI").AddComponent<QuitUIController>().gameObject);
		MainMenuUiController m = Menu();
		// The first Escape opens one QuitUI clone under the menu and the second destroys it; No
		// closes a dialog opened by CrossPressed, and only Yes sets Host.Quit.
		Host.Press(KeyCode.Escape);
		Host.Frame();
		GameObject quit = GameObject.FindGameObjectWithTag("QuitUI");
		Assert.Equal("QuitUI(Clone)", quit.name);
		Assert.Same(m.transform, quit.transform.parent);
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Null(GameObject.FindGameObjectWithTag("QuitUI"));
		m.CrossPressed();
		GameObject.FindGameObjectWithTag("QuitUI").GetComponent<QuitUIController>().NoPressed();
		Host.Frame();
		Assert.Null(GameObject.FindGameObjectWithTag("QuitUI"));
		Assert.False(Host.Quit);
		m.CrossPressed();
		GameObject.FindGameObjectWithTag("QuitUI").GetComponent<QuitUIController>().YesPressed();
		Assert.True(Host.Quit);
	}

	OptionsUIController Settings(MainMenuUiController m)
	{
		// The prefab's panel is built inactive, wired and then activated before it is returned, so
		// its controller starts with every field set.
		Host.Prefab("Settings", () =>
		{
			OptionsUIController o = Tagged(Panel("Settings", typeof(AudioSource)), "Settings").AddComponent<OptionsUIController>();
			o.Music = Go("MusicButton").AddComponent<UISprite>();
			o.Sound = Go("SoundButton").AddComponent<UISprite>();
			o.slider = Go("Sensitivity").AddComponent<UISlider>();
			o.Tilt = Go("Tilt");
			o.Touch = Go("Touch");
			o.gameObject.SetActive(true);
			return o.gameObject;
		});
		m.settingPressed();
		Host.Run(0.25f);
		return UnityEngine.Object.FindObjectOfType<OptionsUIController>();
	}

	[Fact]
	public void Settings_TogglesMusicSoundControlAndSensitivity_BackCloses()
	{
		GameObject music = Go("Music", typeof(AudioSource));
		PlayerPrefs.SetFloat("sensitivity", 0.3f);
		MainMenuUiController m = Menu();
		OptionsUIController o = Settings(m);
		// The saved sensitivity of 0.3 reaches the slider, and with no Tilt key saved the touch
		// control is the one shown.
		Assert.Equal(0.3f, o.slider.value);
		Assert.True(o.Touch.activeSelf);
		Assert.False(o.Tilt.activeSelf);
		// Music saves 1 for off, showing btn_off, stopping the menu's own audio and disabling the
		// Music object's AudioSource; a second click saves 0 and turns all of it back on.
		o.MusicClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal("btn_off", o.Music.spriteName);
		Assert.False(m.audio.isPlaying);
		Assert.False(music.audio.enabled);
		o.MusicClicked();
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal("btn_on", o.Music.spriteName);
		Assert.True(m.audio.isPlaying && music.audio.enabled && music.audio.isPlaying);
		o.SoundClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("btn_off", o.Sound.spriteName);
		// Arrow_Clicked saves Tilt as 1 and swaps the shown control from Touch to Tilt.
		o.Arrow_Clicked();
		Assert.Equal(1, PlayerPrefs.GetInt("Tilt"));
		Assert.True(o.Tilt.activeSelf && !o.Touch.activeSelf);
		o.slider.value = 0.4f;
		o.OnSliderChange();
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("sensitivity"));
		// Back destroys the panel between 0.05 and 0.15 s; Assert.True and Assert.False on it
		// check whether the Unity object is still alive.
		o.BackPressed();
		Host.Run(0.05f);
		Assert.True(o);
		Host.Run(0.1f);
		Assert.False(o);
	}

	// No saved value shows on and saves 0; 0 means on, any other value off. Escape closes the panel.
	[Theory]
	[InlineData(-1, "btn_on")]
	[InlineData(0, "btn_on")]
	[InlineData(1, "btn_off")]
	public void Settings_ShowSavedMusicAndSound_EscapeCloses(int saved, string sprite)
	{
		if (saved >= 0) { Constants.setMusic(saved); Constants.setSound(saved); }
		OptionsUIController o = Settings(Menu());
		Assert.Equal(sprite, o.Music.spriteName);
		Assert.Equal(sprite, o.Sound.spriteName);
		// The default of 9 tells an unsaved key apart from 0, so the -1 case proves that opening
		// the panel saved 0 for both flags.
		Assert.Equal(saved == 1 ? 1 : 0, PlayerPrefs.GetInt("music", 9));
		Assert.Equal(saved == 1 ? 1 : 0, PlayerPrefs.GetInt("sound", 9));
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.False(o);
		Assert.Null(GameObject.FindGameObjectWithTag("QuitUI"));
	}

	[Fact]
	public void RemoveAds_UnpaidChangesNothing_PaidRemovesTheAds()
	{
		Go("Billing").AddComponent<OpenIABPurchaseHandler>();
		MainMenuUiController m = Menu();
		// Before answerPaid is set to true, the purchase saves nothing and the ads object
		// survives; afterwards, AddsBought becomes 1 and the ads object is destroyed.
		m.buyAddsPressed();
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("AddsBought"));
		Assert.True(m.adssObj);
		OpenIABPurchaseHandler.answerPaid = true;
		m.buyAddsPressed();
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("AddsBought"));
		Assert.False(m.adssObj);
	}

	MissionSelectionUIController Missions()
	{
		// Missions 2 and 3 start hidden behind shown lock markers, so any unlocking by the
		// controller is visible.
		MissionSelectionUIController c = Go("Missions", typeof(AudioSource)).AddComponent<MissionSelectionUIController>();
		c.Coins = Label();
		c.Level2 = Panel("Mission2");
		c.Level3 = Panel("Mission3");
		c.Level2_Locked = Go("Mission2Locked");
		c.Level3_Locked = Go("Mission3Locked");
		Host.Frame();
		return c;
	}

	[Fact]
	public void MissionSelection_UnlocksFromFurthestLevel_AndOpensTheLevelScreen()
	{
		// Furthest level 11 lies in mission two, which opens mission 2 and keeps mission 3 locked.
		PlayerPrefs.SetInt("CurrentLevel", 11);
		PlayerPrefs.SetInt("TotalCoins", 1234);
		MissionSelectionUIController c = Missions();
		Assert.True(c.Level2.activeSelf && !c.Level2_Locked.activeSelf);
		Assert.True(!c.Level3.activeSelf && c.Level3_Locked.activeSelf);
		Assert.Equal("1234", c.Coins.text);
		c.MissionClicked2();
		// MissionClicked2 saves mission 2 to PlayerPrefs and to the GameController, and loads
		// LevelSelection between 0.1 and 0.2 s.
		Host.Run(0.1f);
		Assert.Null(Scene);
		Host.Run(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("MissionSelected"));
		Assert.Equal(2, gc.SelectedMission);
		Assert.Equal("LevelSelection", Scene);
		// A GameController placed in a scene dies with it; Instance then gives a live one.
		GameController placed = Go("GameController").AddComponent<GameController>();
		Application.LoadLevel("Level");
		Host.Frame();
		Assert.False(placed);
		Assert.True(Singleton<GameController>.Instance);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void MissionSelection_HomeStoreAndEscapeLeadToUpgrades(int way)
	{
		MissionSelectionUIController c = Missions();
		// 0 presses Home, 1 presses Store and 2 presses Escape; each reaches Car_Upgradation
		// within 0.6 s.
		if (way == 0) c.homePressed(); else if (way == 1) c.Store(); else Host.Press(KeyCode.Escape);
		Host.Run(0.6f);
		Assert.Equal("Car_Upgradation", Scene);
	}

	LevelUIController Levels(int mission, int furthest)
	{
		PlayerPrefs.SetInt("MissionSelected", mission);
		PlayerPrefs.SetInt("CurrentLevel", furthest);
		gc.SelectedMission = mission;
		LevelUIController c = Go("Levels", typeof(AudioSource)).AddComponent<LevelUIController>();
		c.Coins = Label();
		c.loadingPanel = Panel("Loading");
		c.BuyNewCar_D = Panel("BuyNewCar");
		c.Buy_Upgrades = Panel("BuyUpgrades");
		c.Level = Go("LevelPanel");
		c.descContr = Panel("Description").AddComponent<DescriptionUiController>();
		c.descContr.heading = Label();
		c.descContr.details = Label();
		// Ten stages with levelNo 1 to 10 and their colliders switched off, so every collider
		// found on afterwards was enabled by the controller.
		c.stagesArray = Enumerable.Range(1, 10).Select(n =>
		{
			GameObject stage = Go("Stage" + n, typeof(BoxCollider));
			stage.collider.enabled = false;
			LevelClick click = stage.AddComponent<LevelClick>();
			click.levelNo = n;
			click.lockImage = Go("Lock" + n).AddComponent<UISprite>();
			return stage;
		}).ToArray();
		Host.Frame();
		return c;
	}

	static LevelClick Stage(LevelUIController c, int n) { return c.stagesArray[n - 1].GetComponent<LevelClick>(); }

	[Fact]
	public void LevelSelection_LockedStageDoesNothing_OpenStageStartsTheLevel()
	{
		LevelUIController c = Levels(1, 1);
		// With furthest level 1, stage 2 is locked and its click neither shows loading nor loads a
		// scene; stage 1 shows loading at once, saves LevelNo and SelectedLevel as 1 and loads
		// Level by 0.25 s.
		Stage(c, 2).ItemClick();
		Host.Run(0.3f);
		Assert.False(c.loadingPanel.activeSelf);
		Assert.Null(Scene);
		Stage(c, 1).ItemClick();
		Assert.True(c.loadingPanel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		Assert.Equal(1, gc.SelectedLevel);
		Host.Run(0.25f);
		Assert.Equal("Level", Scene);
	}

	// Open stages: up to the furthest level, counted over all missions; all of a passed mission.
	[Theory]
	[InlineData(1, 3, 3)]
	[InlineData(2, 13, 3)]
	[InlineData(1, 11, 10)]
	public void LevelSelection_OpensStagesUpToTheFurthestLevel(int mission, int furthest, int open)
	{
		// Mission 2 covers levels 11 to 20, so furthest 13 opens 13 - 10 = 3 stages, while mission
		// 1 with furthest 11 opens all 10; each open stage has its collider on and its lock image
		// off.
		LevelUIController c = Levels(mission, furthest);
		for (int n = 1; n <= 10; n++)
		{
			Assert.Equal(n <= open, c.stagesArray[n - 1].collider.enabled);
			Assert.Equal(n > open, Stage(c, n).lockImage.enabled);
		}
	}

	// A level that needs the car's upgrades or another car opens its purchase panel instead.
	[Theory]
	[InlineData(1, 2, 1, 0, "upgrades")]
	[InlineData(1, 2, 1, 1, "start")]
	[InlineData(1, 8, 1, 4, "car")]
	[InlineData(1, 8, 2, 0, "start")]
	[InlineData(2, 2, 2, 0, "upgrades")]
	[InlineData(2, 3, 1, 0, "start")]
	[InlineData(2, 5, 2, 4, "car")]
	[InlineData(2, 5, 3, 0, "start")]
	public void LevelSelection_GatesLevelsByCarAndUpgrades(int mission, int button, int car, int upgrades, string outcome)
	{
		PlayerPrefs.SetInt("Car", car);
		// The same upgrade count is saved for all four stats of all four cars, so only the chosen
		// car and that count decide the outcome.
		foreach (string stat in new[] { "Engine", "Fuel", "Brakes", "Boost" })
			for (int n = 1; n <= 4; n++) PlayerPrefs.SetInt("Car" + n + "_" + stat, upgrades);
		LevelUIController c = Levels(mission, 30);
		Stage(c, button).ItemClick();
		int level = (mission - 1) * 10 + button;
		Assert.Equal(outcome == "start", c.loadingPanel.activeSelf);
		Assert.Equal(outcome == "upgrades", c.Buy_Upgrades.activeSelf);
		Assert.Equal(outcome == "car", c.BuyNewCar_D.activeSelf);
		Assert.Equal(outcome == "start", c.Level.activeSelf);
		if (outcome == "start") Assert.Equal(level, PlayerPrefs.GetInt("LevelNo"));
		// SelectedLevel is set on every outcome, LevelNo only when the level starts. For example,
		// mission 2, button 5 is level 15: car 2 at 4 upgrades is asked to buy a car, while car 3
		// starts it at 0.
		Assert.Equal(level, gc.SelectedLevel);
	}

	[Fact]
	public void LevelSelection_DescriptionExitAndBack()
	{
		LevelUIController c = Levels(1, 30);
		c.showLevelDescriptions(1);
		Assert.True(c.descContr.gameObject.activeSelf);
		Assert.Equal("Good One!", c.descContr.heading.text);
		Stage(c, 2).ItemClick();
		// Exit after the stage 2 click leaves Buy_Upgrades hidden, shows the level and loading
		// panels, and loads Level by 0.25 s.
		c.Exit();
		Assert.True(c.Level.activeSelf && !c.Buy_Upgrades.activeSelf && c.loadingPanel.activeSelf);
		Host.Run(0.25f);
		Assert.Equal("Level", Scene);
		c = Levels(1, 30);
		c.BackClicked();
		Host.Run(0.25f);
		Assert.Equal("MissionSelection", Scene);
	}

	Car_Upgrades Upgrades()
	{
		Car_Upgrades u = Go("Upgrades", typeof(AudioSource)).AddComponent<Car_Upgrades>();
		// Labels and Prices follow the order Engine, Fuel, Brakes, Boost, as the indexes in the
		// price cases show.
		u.Labels = Enumerable.Range(0, 4).Select(i => Label()).ToArray();
		u.Prices = Enumerable.Range(0, 4).Select(i => Label()).ToArray();
		u.Coins = Label();
		u.Not_Enough_Coins = Panel("Not_Enough_Coins");
		u.Upgrade_Message = Panel("Upgrade_Message");
		u.WatchVideo = Panel("WatchVideo");
		u.CoinsEarned = Panel("CoinsEarned");
		Host.Frame();
		return u;
	}

	[Fact]
	public void CarUpgrades_SeedsOnce_BuysEngineStepsUntilFull()
	{
		// 34750 is 3500 + 7500 + 9500 + 14250, the four engine steps, so four purchases leave
		// exactly 0 coins.
		PlayerPrefs.SetInt("TotalCoins", 34750);
		Car_Upgrades u = Upgrades();
		// The first screen saves car 1 and seeds upgrade keys up to Car4_Brakes; a second screen
		// later leaves Car1_Engine at 4 rather than reseeding it.
		Assert.Equal(1, PlayerPrefs.GetInt("Car"));
		Assert.True(PlayerPrefs.HasKey("Car4_Brakes"));
		Assert.Equal("0/4", u.Labels[0].text);
		Assert.Equal("34750", u.Coins.text);
		for (int i = 0; i < 4; i++) u.Engine();
		Assert.Equal("4/4", u.Labels[0].text);
		Assert.Equal("FULL", u.Prices[0].text);
		Assert.Equal("0", u.Coins.text);
		Assert.True(u.Upgrade_Message.activeSelf);
		Host.Run(2.05f);
		Assert.False(u.Upgrade_Message.activeSelf);
		u.MoreGames();
		Host.Run(0.55f);
		Assert.Single(Host.URLs);
		Upgrades();
		Assert.Equal(4, PlayerPrefs.GetInt("Car1_Engine"));
	}

	// Each step's price; one coin short shows Not_Enough_Coins and changes nothing.
	[Theory]
	[InlineData("Engine", 0, 0, 3500, "$7500")]
	[InlineData("Engine", 0, 1, 7500, "$9500")]
	[InlineData("Engine", 0, 2, 9500, "$14250")]
	[InlineData("Engine", 0, 3, 14250, "FULL")]
	[InlineData("Fuel", 1, 0, 2500, "$5750")]
	[InlineData("Fuel", 1, 1, 5750, "$9500")]
	[InlineData("Fuel", 1, 2, 9500, "$12000")]
	[InlineData("Fuel", 1, 3, 12000, "FULL")]
	[InlineData("Brakes", 2, 0, 2250, "$5210")]
	[InlineData("Brakes", 2, 1, 5210, "$7250")]
	[InlineData("Brakes", 2, 2, 7250, "$16000")]
	[InlineData("Brakes", 2, 3, 16000, "FULL")]
	[InlineData("Boost", 3, 0, 4500, "$6000")]
	[InlineData("Boost", 3, 1, 6000, "$12500")]
	[InlineData("Boost", 3, 2, 12500, "$18220")]
	[InlineData("Boost", 3, 3, 18220, "FULL")]
	public void CarUpgrades_PricesAndNotEnoughCoins(string stat, int index, int level, int price, string next)
	{
		Car_Upgrades u = Upgrades();
		PlayerPrefs.SetInt("Car1_" + stat, level);
		PlayerPrefs.SetInt("TotalCoins", price - 1);
		// The stat name doubles as the Car_Upgrades method name, called by reflection. One coin
		// short is refused; the exact price is taken, the level rises by one, and the price label
		// moves to the next step, or to FULL after the fourth.
		typeof(Car_Upgrades).GetMethod(stat).Invoke(u, null);
		Assert.True(u.Not_Enough_Coins.activeSelf);
		Assert.Equal(level, PlayerPrefs.GetInt("Car1_" + stat));
		Assert.Equal(price - 1, PlayerPrefs.GetInt("TotalCoins"));
		PlayerPrefs.SetInt("TotalCoins", price);
		typeof(Car_Upgrades).GetMethod(stat).Invoke(u, null);
		Assert.Equal(level + 1, PlayerPrefs.GetInt("Car1_" + stat));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(level + 1 + "/4", u.Labels[index].text);
		Assert.Equal(next, u.Prices[index].text);
	}

	[Theory]
	[InlineData(0, "CarSelection")]
	[InlineData(1, "CarSelection")]
	[InlineData(2, "MissionSelection")]
	public void CarUpgrades_BackEscapeAndNext(int button, string scene)
	{
		Car_Upgrades u = Upgrades();
		// Back and Escape go to CarSelection and Next goes to MissionSelection, each by 0.55 s.
		if (button == 0) u.Back(); else if (button == 1) Host.Press(KeyCode.Escape); else u.Next();
		Host.Run(0.55f);
		Assert.Equal(scene, Scene);
	}

	[Fact]
	public void RewardedVideo_OfferedAndPaidOnlyWhenAnAdIsAvailableAndCompletes()
	{
		Car_Upgrades u = Upgrades();
		// With 0 coins, Engine shows Not_Enough_Coins; while no ad is available no video is
		// offered, and a completed report pays nothing.
		u.Engine();
		Assert.True(u.Not_Enough_Coins.activeSelf);
		Assert.False(u.WatchVideo.activeSelf);
		u.watchVideo();
		HZIncentivizedAd.Report("incentivized_result_complete");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		HZIncentivizedAd.available = true;
		u.Engine();
		Assert.True(u.WatchVideo.activeSelf);
		u.watchVideo();
		HZIncentivizedAd.Report("incentivized_result_complete");
		// A completed video adds 10000 coins, counts one watch, swaps Not_Enough_Coins for
		// CoinsEarned and hides CoinsEarned by 2.05 s.
		Assert.Equal(10000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("10000", u.Coins.text);
		Assert.Equal(1, gc.videoWatchedCount);
		Assert.True(u.CoinsEarned.activeSelf && !u.Not_Enough_Coins.activeSelf);
		Host.Run(2.05f);
		Assert.False(u.CoinsEarned.activeSelf);
		// Once two watches are counted, no video is offered even when the player is short of
		// coins.
		gc.videoWatchedCount = 2;
		u.WatchVideo.SetActive(false);
		PlayerPrefs.SetInt("TotalCoins", 0);
		u.Engine();
		Assert.False(u.WatchVideo.activeSelf);
	}
}
