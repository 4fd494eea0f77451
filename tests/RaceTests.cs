/*
 * Drives whole race scenes through the test host and checks the outcomes through PlayerPrefs,
 * active objects, Time.timeScale and audio state. Each test writes PlayerPrefs first, builds the
 * race with BuildRace, then advances the host with Frame, Run or Touch, because the scene reads
 * its saved settings only when frames run. Host.Run moves time forward, so the paired checks just
 * before and just after a delay pin its length. Trigger, Go, Panel, Tagged and Finish create and
 * fire scene objects, and SaveCar and Text read and write the shared PlayerPrefs state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// Selects a car and stores its four upgrade levels under keys built from the car number, so
	/// car 1 gets "Car1_Engine", "Car1_Boost", "Car1_Fuel" and "Car1_Brakes".
	/// </summary>
	static void SaveCar(int car, int engine, int boost, int fuel, int brakes)
	{
		PlayerPrefs.SetInt("Car", car);
		PlayerPrefs.SetInt("Car" + car + "_Engine", engine);
		PlayerPrefs.SetInt("Car" + car + "_Boost", boost);
		PlayerPrefs.SetInt("Car" + car + "_Fuel", fuel);
		PlayerPrefs.SetInt("Car" + car + "_Brakes", brakes);
	}

	[Fact]
	public void RaceSetup_ShowsCarAndLevel_AppliesUpgrades_CyclesCameras()
	{
		// Car 1 with engine 4, boost 2, fuel 3 and brakes 1; the speed, brake, boost-time and fuel
		// values asserted below are what these levels are expected to produce.
		SaveCar(1, 4, 2, 3, 1);
		PlayerPrefs.SetInt("MissionSelected", 1);
		PlayerPrefs.SetInt("LevelNo", 3);
		Race r = BuildRace();
		Host.Frame();
		Assert.Same(r.gm.CarBody[0], r.Car);
		Assert.True(r.gm.CarBody[0].activeSelf && !r.gm.CarBody[1].activeSelf);
		// Mission 1 with LevelNo 3 should show only Levels[2], since the list is zero-based.
		Assert.True(r.gm.Levels[2].activeSelf);
		Assert.Equal(1, r.gm.Levels.Count(l => l.activeSelf));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelBeingPlayed"));
		Assert.Equal(46, r.Car.GetComponent<CarBooster>().Speed);
		Assert.Equal(110, r.Car.GetComponent<CarControllerV2>().maxSpeed);
		Assert.Equal(150, r.Car.GetComponent<CarControllerV2>().Brake);
		Assert.Equal(2, r.ui.BoostTime);
		Assert.Equal(80, r.gm.FuelTime);
		Assert.Equal(0.001585f, r.gm.FuelDecrase);
		// Four calls step through Cams[0] to Cams[3] and back, so CurrentCam reads 1 again after
		// the wrap.
		r.gm.CameraViewChanger();
		Assert.True(!r.gm.Cams[0].camera.enabled && r.gm.Cams[1].activeSelf);
		r.gm.CameraViewChanger();
		r.gm.CameraViewChanger();
		Assert.True(!r.gm.Cams[2].activeSelf && r.gm.Cams[3].activeSelf);
		r.gm.CameraViewChanger();
		Assert.True(r.gm.Cams[0].camera.enabled && !r.gm.Cams[3].activeSelf);
		Assert.Equal(1, r.gm.CurrentCam);
		// Bannner[13] is switched on by hand so the test can check that ShutBanner hides it.
		r.ui.Bannner[13].SetActive(true);
		r.gm.ShutBanner();
		Assert.False(r.ui.Bannner[13].activeSelf);
	}

	[Theory]
	[InlineData(2, 13)]
	[InlineData(3, 21)]
	public void RaceSetup_MissionsTwoAndThreeShowTheLevelTheLevelScreenSaved(int mission, int level)
	{
		PlayerPrefs.SetInt("MissionSelected", mission);
		PlayerPrefs.SetInt("LevelNo", level);
		Race r = BuildRace();
		Host.Frame();
		// LevelNo is counted from 1 across missions, so mission 2 level 13 must light Levels[12]
		// and nothing else.
		Assert.True(r.gm.Levels[level - 1].activeSelf);
		Assert.Equal(1, r.gm.Levels.Count(l => l.activeSelf));
		Assert.Equal(level, PlayerPrefs.GetInt("LevelBeingPlayed"));
	}

	[Fact]
	public void Countdown_ThenFuelDrainsWarnsAndRunsOut()
	{
		// All upgrades at 0, so the fuel drain and the time it takes to run out follow from the
		// base values.
		SaveCar(1, 0, 0, 0, 0);
		Race r = BuildRace();
		UILabel count = r.ui.StartingTime.GetComponent<UILabel>();
		Host.Frame();
		// The countdown label moves one step per 0.6 s run, "3...", "2..", "1.", "START", then
		// empty, and the gas pedal appears only at START.
		Assert.Equal("3...", count.text);
		Assert.False(r.gas.activeSelf);
		Host.Run(0.6f);
		Assert.Equal("2..", count.text);
		Host.Run(0.6f);
		Assert.Equal("1.", count.text);
		Host.Run(0.6f);
		Assert.Equal("START", count.text);
		Assert.True(r.gas.activeSelf);
		Host.Run(0.6f);
		Assert.Equal("", count.text);
		Host.Run(1);
		// One second after the countdown the fuel bar should have lost about ten steps of 0.00288,
		// with one step of slack either side.
		Assert.InRange(r.ui.Fuel.transform.localScale.x, 1 - 11 * 0.00288f, 1 - 9 * 0.00288f);
		Host.Run(36.5f);
		// After 36.5 more seconds StartingTime has fallen to 3 and the RemainingTime clip has
		// played as a warning, but the race is not over yet.
		Assert.Equal(3, r.gm.StartingTime);
		Assert.Same(r.gm.RemainingTime, r.gm.audio.played);
		Assert.False(r.dialog.activeSelf);
		// 2.6 seconds later the fuel is gone: time stops, the HUD hides, the dialog shows, and the
		// camera's listener and the gas texture are switched off.
		Host.Run(2.6f);
		Assert.Equal(0, Time.timeScale);
		Assert.False(r.hud.activeSelf);
		Assert.True(r.dialog.activeSelf);
		Assert.False(r.cam.GetComponent<AudioListener>().enabled);
		Assert.False(r.gas.guiTexture.enabled);
	}

	[Fact]
	public void RaceButtons_PauseResumeGearsAndNitro()
	{
		SaveCar(1, 0, 2, 0, 0);
		Race r = BuildRace();
		Host.Frame();
		// A boost pressed before the countdown ends must leave the car still.
		r.ui.OnBoost_Click();
		Assert.Equal(0, r.Car.rigidbody.velocity.magnitude);
		Host.Run(2.5f);
		// Pause sets timeScale and volume to 0 and disables the car controller; Resume restores
		// all of them, including the gas texture.
		r.ui.OnPause();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(!r.hud.activeSelf && r.ui.Pause.activeSelf);
		Assert.False(r.Car.GetComponent<CarControllerV2>().enabled);
		r.ui.OnResume();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(r.hud.activeSelf && !r.ui.Pause.activeSelf);
		Assert.True(r.Car.GetComponent<CarControllerV2>().enabled && r.gas.guiTexture.enabled);
		// The gear buttons toggle Forward and swap which of F_Gear and R_Gear is visible.
		r.ui.OnForward_GearClick();
		Assert.True(!r.ui.Forward && r.ui.R_Gear.activeSelf && !r.ui.F_Gear.activeSelf);
		r.ui.OnReverse_GearClick();
		Assert.True(r.ui.Forward && !r.ui.R_Gear.activeSelf && r.ui.F_Gear.activeSelf);
		r.ui.OnBoost_Click();
		// A boost sets velocity.z to 40 and shows the flare and motion blur at 0.7, and both are
		// gone again within 0.75 s.
		Assert.Equal(40, r.Car.rigidbody.velocity.z);
		Assert.True(r.ui.Boostflare.activeSelf);
		Assert.True(r.cam.GetComponent<MotionBlur>().enabled);
		Assert.Equal(0.7f, r.cam.GetComponent<MotionBlur>().blurAmount);
		Host.Run(0.75f);
		Assert.False(r.ui.Boostflare.activeSelf || r.cam.GetComponent<MotionBlur>().enabled);
		// With the bar forced to 0 a boost shows EmptyNitro instead, which hides itself after
		// about two seconds.
		r.ui.NitroBar.value = 0;
		r.ui.OnBoost_Click();
		Assert.True(r.ui.EmptyNitro.activeSelf);
		Host.Run(2.05f);
		Assert.False(r.ui.EmptyNitro.activeSelf);
	}

	// A higher boost level drains less of the bar a boost; level 1 drains all of it.
	[Theory]
	[InlineData(1, 0f)]
	[InlineData(2, 0.4f)]
	[InlineData(3, 0.6f)]
	[InlineData(4, 0.7f)]
	public void Nitro_DrainsByBoostLevel(int boost, float left)
	{
		SaveCar(1, 0, boost, 0, 0);
		Race r = BuildRace();
		// The run first lets the countdown finish, because an earlier boost would be ignored.
		Host.Run(2.5f);
		r.ui.OnBoost_Click();
		Host.Run(1);
		Assert.Equal(left, r.ui.NitroBar.value, 3);
	}

	[Theory]
	[InlineData(0, "Level")]
	[InlineData(1, "MainMenu")]
	[InlineData(2, "Level")]
	public void RaceButtons_RestartMenuAndNextLoadWithTimeAndSoundBack(int button, string scene)
	{
		PlayerPrefs.SetInt("LevelNo", 4);
		Race r = BuildRace();
		Host.Frame();
		// Time and sound are zeroed first to prove that each button restores them before loading.
		Time.timeScale = 0;
		AudioListener.volume = 0;
		if (button == 0) r.ui.OnRestart(); else if (button == 1) r.ui.OnMenu(); else r.ui.OnNext_Click();
		Host.Frame();
		// Loads should list "Level" and then the scene the button chose; only Restart sets the
		// Restarted flag, and only Next raises LevelNo from 4 to 5.
		Assert.Equal(new[] { "Level", scene }, Host.Loads);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(button == 0 ? 1 : 0, PlayerPrefs.GetInt("Restarted"));
		Assert.Equal(button == 2 ? 5 : 4, PlayerPrefs.GetInt("LevelNo"));
	}

	// With no car saved, or another car saved, the tutorial still drives car 1.
	[Theory]
	[InlineData(0)]
	[InlineData(2)]
	public void Tutorial_ControlChoiceStepsCheckpointAndCompletion(int saved)
	{
		PlayerPrefs.SetInt("Car", saved);
		Race r = BuildRace("Tutorial_Level");
		// The banners and tip are renamed because the tutorial is checked by these object names.
		r.ui.Bannner[0].name = "Welcome";
		r.ui.Bannner[9].name = "Controller";
		r.ui.Tips[0].name = "Accelerator";
		Host.Frame();
		Assert.Same(r.gm.CarBody[0], r.Car);
		Assert.False(r.gm.CarBody[1].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Car"));
		// Besides forcing car 1, the tutorial sets Car1_Boost to 2 while it runs.
		Assert.Equal(2, PlayerPrefs.GetInt("Car1_Boost"));
		Assert.True(r.ui.ChooseControl.activeSelf);
		Host.Touch(TouchPhase.Began);
		Host.Frame();
		// A tap before a control is chosen must not bring up the Nitro object.
		Assert.Null(GameObject.Find("Nitro"));
		r.ui.TouchClicked();
		CarControllerV2 car = r.Car.GetComponent<CarControllerV2>();
		// The default of 9 makes sure Tilt was really written as 0 by TouchClicked.
		Assert.Equal(0, PlayerPrefs.GetInt("Tilt", 9));
		Assert.True(car.steeringWheelControl && !car.useAccelerometerForSteer);
		Assert.True(r.ui.Bannner[0].activeSelf && !r.ui.ChooseControl.activeSelf);
		Host.Touch(TouchPhase.Began);
		Host.Frame();
		// Each tap moves one step on: Welcome, Controller, the Accelerator tip with its arrow
		// animation, then Tips[1] with the brake check switched on.
		Assert.True(!r.ui.Bannner[0].activeSelf && r.ui.Bannner[9].activeSelf);
		Host.Touch(TouchPhase.Began);
		Host.Frame();
		Assert.True(!r.ui.Bannner[9].activeSelf && r.ui.Tips[0].activeSelf);
		Assert.Equal("Accelerator", r.ui.Arrow.animation.played);
		Host.Touch(TouchPhase.Began);
		Host.Frame();
		Assert.True(!r.ui.Tips[0].activeSelf && r.ui.Tips[1].activeSelf && car.BrakeCheck);

		CheckPoints check = Go("Check1", typeof(MeshRenderer)).AddComponent<CheckPoints>();
		check.Cam = Panel("CheckCam");
		check.Boost_Arrow = Panel("BoostArrow");
		r.ui.Bannner[14].name = "Cone";
		Host.Frame();
		// Hitting the checkpoint shows Bannner[14] and [17], freezes time, stops the car and hides
		// the checkpoint mesh.
		Trigger(check, r.Car);
		Assert.True(r.ui.Bannner[14].activeSelf && r.ui.Bannner[17].activeSelf);
		Assert.True(car.Stop);
		Assert.Equal(0, Time.timeScale);
		Assert.False(check.GetComponent<MeshRenderer>().enabled);
		// A second of run time while timeScale is 0 does not move on; only the following tap swaps
		// in Bannner[15], shows the checkpoint camera and boost arrow, and restarts time.
		Host.Run(1);
		Host.Touch(TouchPhase.Began);
		Host.Frame();
		Assert.True(!r.ui.Bannner[14].activeSelf && r.ui.Bannner[15].activeSelf);
		Assert.True(check.Cam.activeSelf && check.Boost_Arrow.activeSelf && check.Arrow_Destroyer);
		Assert.Equal(1, Time.timeScale);
		// The car stays stopped for about half a second after the tap: held at 0.45 s, released by
		// 0.55 s.
		Host.Run(0.45f);
		Assert.True(car.Stop);
		Host.Run(0.1f);
		Assert.False(car.Stop);
		// A second pass through the same checkpoint must not show the cone banner again.
		Trigger(check, r.Car);
		Assert.False(r.ui.Bannner[14].activeSelf);
		r.ui.TiltClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("Tilt"));
		Assert.True(!car.steeringWheelControl && car.useAccelerometerForSteer);

		r.ui.Tutorial_Completed();
		Host.Frame();
		// Completion puts back car 1, clears Car1_Boost, grants 8000 coins, sets CurrentLevel 1
		// and the Tutorial flag, then loads MainMenu.
		Assert.Equal(new[] { 1, 0, 8000, 1, 1 }, new[] { "Car", "Car1_Boost", "TotalCoins", "CurrentLevel", "Tutorial" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so each label read here must be showing.
	/// </summary>
	static string Text(string label) { return GameObject.Find(label).GetComponent<UILabel>().text; }

	[Fact]
	public void Finish_OnlyOnceCheckpointsAreGone_StopsTheCarAndShowsResults()
	{
		Race r = BuildRace();
		CheckPoints check = Tagged(Go("Check", typeof(AudioSource)), "Check").AddComponent<CheckPoints>();
		Game_Completed finish = Finish();
		Host.Run(2.5f);
		// The finish line is ignored while a "Check"-tagged checkpoint exists, so the HUD stays
		// up.
		Trigger(finish, r.Car);
		Assert.True(r.hud.activeSelf);
		Trigger(check, r.Car);
		Host.Run(0.45f);
		// A destroyed Unity object compares as false, so this pair shows that the checkpoint
		// removes itself between 0.45 s and 0.55 s after it is hit.
		Assert.True(check);
		Host.Run(0.1f);
		Assert.False(check);
		Trigger(finish, r.Car);
		Assert.False(r.hud.activeSelf);
		Assert.True(r.Car.GetComponent<CarControllerV2>().Stop);
		// Remaining fuel is read at the moment the car finishes, because the results shown later
		// are based on it.
		int fuel = r.gm.StartingTime;
		Host.Run(1.45f);
		Assert.False(finish.GameComplete_Dialouge.activeSelf);
		Host.Run(0.1f);
		Assert.True(finish.GameComplete_Dialouge.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(fuel + " %", Text("Fuel_Remaining"));
		// Mission 1 pays 1500 score per point of fuel left.
		Assert.Equal(fuel * 1500 + "", Text("Score"));
	}

	// First clear (the furthest level) pays 8000 and a per-level step and opens exactly the next
	// level; a replay pays 2000 and a smaller step. Score is fuel left times the mission's rate.
	// GameManager takes the level played from the level screen's LevelNo.
	[Theory]
	[InlineData(1, 4, 4, 10400, 1500, 5)]
	[InlineData(1, 4, 6, 2600, 1500, 6)]
	[InlineData(2, 13, 13, 20000, 1850, 14)]
	[InlineData(2, 13, 15, 5000, 1850, 15)]
	[InlineData(3, 21, 21, 26000, 2800, 22)]
	[InlineData(3, 21, 22, 6500, 2800, 22)]
	public void Finish_CoinsAndScoreByMission(int mission, int level, int furthest, int coins, int rate, int furthestAfter)
	{
		PlayerPrefs.SetInt("MissionSelected", mission);
		PlayerPrefs.SetInt("LevelNo", level);
		PlayerPrefs.SetInt("CurrentLevel", furthest);
		// Starting at 100 coins shows that the reward is added to TotalCoins rather than written
		// over it.
		PlayerPrefs.SetInt("TotalCoins", 100);
		gc.SelectedLevel = level;
		Race r = BuildRace();
		Game_Completed finish = Finish();
		Host.Run(2.5f);
		// Fuel is fixed at 10 after the countdown, so each score is 10 times the rate, for example
		// 10 × 1850 = 18500 in mission 2.
		r.gm.StartingTime = 10;
		Trigger(finish, r.Car);
		Host.Run(1.55f);
		Assert.Equal(coins + "", Text("Coins"));
		Assert.Equal(100 + coins, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(10 * rate + "", Text("Score"));
		// A replay leaves CurrentLevel unchanged, as with 6 staying 6, and the first clear of 4
		// moves it to 5.
		Assert.Equal(furthestAfter, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void Cone_EndsTheRaceHalfASecondLater_AVideoThenClosesTheDialog()
	{
		Race r = BuildRace();
		Cone_GameOver cone = Go("Cone").AddComponent<Cone_GameOver>();
		Cone_GameOver cone2 = Go("Cone").AddComponent<Cone_GameOver>();
		Host.Run(2.5f);
		// Two cones hit in the same frame must still give a single game-over, half a second later.
		cone.SendMessage("OnCollisionEnter", new Collision(r.Car));
		cone2.SendMessage("OnCollisionEnter", new Collision(r.Car));
		Host.Run(0.45f);
		Assert.False(r.dialog.activeSelf);
		Host.Run(0.1f);
		Assert.True(r.dialog.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.False(r.hud.activeSelf || r.Car.GetComponent<CarControllerV2>().enabled || r.gas.guiTexture.enabled);
		Assert.False(r.cam.GetComponent<AudioListener>().enabled);

		// While no ad is available, a completed report changes nothing and the dialog stays open.
		r.ui.watchVideo();
		HZIncentivizedAd.Report("incentivized_result_complete");
		Assert.True(r.dialog.activeSelf);
		HZIncentivizedAd.available = true;
		r.ui.watchVideo();
		HZIncentivizedAd.Report("incentivized_result_complete");
		Assert.False(r.dialog.activeSelf);
		Assert.True(r.ui.CoinsEarned.activeSelf);
		// A watched video closes the dialog, shows CoinsEarned, brings TotalCoins to 10000 and
		// counts one view.
		Assert.Equal(10000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, gc.videoWatchedCount);
	}

	[Fact]
	public void SpeedLabel_LoopCamera_AndBoostMessageOnce()
	{
		// This test builds its own objects without BuildRace, so only the speed label, loop camera
		// and boost trigger are running.
		GameObject car = Go("Car1", typeof(Rigidbody), typeof(BoxCollider), typeof(CarControllerV2));
		UILabel speed = Go("Speed").AddComponent<UILabel>();
		speed.gameObject.AddComponent<Speed>();
		GameObject mainCam = Go("MainCamera");
		LoopChecker loop = Go("LoopChecker").AddComponent<LoopChecker>();
		loop.Cam2 = Panel("LoopCamera");
		Tutorial_Boost boost = Go("BoostTrigger").AddComponent<Tutorial_Boost>();
		boost.BoostMessage = Panel("BoostMessage");
		car.rigidbody.velocity = new Vector3(0, 0, 10.1f);
		Host.Frame();
		// The label shows a whole number for a speed of 10.1 along z.
		Assert.Equal("37", speed.text);
		Trigger(loop, Go("LoopdeLoop", typeof(BoxCollider)));
		Assert.True(!mainCam.activeSelf && loop.Cam2.activeSelf);
		// Leaving the loop for the road brings the main camera back about half a second later.
		Trigger(loop, Go("Road", typeof(BoxCollider)));
		Host.Run(0.45f);
		Assert.True(loop.Cam2.activeSelf);
		Host.Run(0.1f);
		Assert.True(mainCam.activeSelf && !loop.Cam2.activeSelf);
		Trigger(boost, car);
		Assert.True(boost.BoostMessage.activeSelf);
		boost.BoostMessage.SetActive(false);
		// The boost message is shown only the first time the car passes through the trigger.
		Trigger(boost, car);
		Assert.False(boost.BoostMessage.activeSelf);
	}
}
