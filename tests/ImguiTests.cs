/*
 * Clicks through the immediate-mode GUI screens with Host's pointer: the menu chain down to the
 * level grid, the menu camera's play button, in-race pause, gear and boost, the failed dialog, the
 * saved sound flag and the camera aspect script. Clicks are screen points, so each assertion after
 * a click checks which screen or state that spot reached.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ImguiTests : GameTest
{
	static GUISkin Skin() { return new GUISkin { customStyles = new GUIStyle[16] }; }

	// A click at a point of the 1280x800 layout, on a 1920x1200 screen.
	static void Click(float x, float y)
	{
		// 1920/1280 and 1200/800 are both 1.5, so a single factor maps layout points to screen
		// pixels.
		Host.Click(x * 1.5f, y * 1.5f);
		Host.Frame();
	}

	[Fact]
	public void Menus_StartMissionsLevelGridBackAndLevelOne()
	{
		Screen.SetResolution(1920, 1200, true);
		GameObject screens = new GameObject("Menus");
		MainMenu main = screens.AddComponent<MainMenu>();
		main.MainMenuSkin = Skin();
		MissionSelection missions = screens.AddComponent<MissionSelection>();
		missions.MissionSelectionSkin = Skin();
		missions.enabled = false;
		Level_Selection levels = screens.AddComponent<Level_Selection>();
		levels.LevelSelectionSkin = Skin();
		levels.enabled = false;
		Host.Frame();
		Click(1000, 640);
		Assert.True(missions.enabled && !main.enabled);
		Click(280, 400);
		Assert.True(levels.enabled && !missions.enabled);
		// With nothing completed, the second stage is locked, so this click loads no scene.
		Click(380, 300);
		Assert.Null(Scene);
		Click(90, 35);
		Assert.True(missions.enabled && !levels.enabled);
		Click(280, 400);
		Click(160, 300);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		Assert.Equal("Level", Scene);
		// A first clear of level 1 opens the grid's level 2; a replay of it opens nothing more.
		PlayerPrefs.SetInt("MissionSelected", 1);
		PlayerPrefs.SetInt("CurrentLevel", 1);
		// Stage n sits at x = 160 + 220*(n-1), so the two passes click 380 for level 2 and 600 for
		// level 3.
		for (int next = 2; next <= 3; next++)
		{
			PlayerPrefs.SetInt("LevelNo", 1);
			Race r = BuildRace();
			Game_Completed finish = Finish();
			Host.Run(2.5f);
			Trigger(finish, r.Car);
			Host.Run(1.55f);
			Host.Open("MainMenu");
			Go("Grid").AddComponent<Level_Selection>().LevelSelectionSkin = Skin();
			Host.Frame();
			Click(160 + 220 * (next - 1), 300);
			Assert.Equal(next == 2 ? 2 : 1, PlayerPrefs.GetInt("LevelNo"));
			Assert.Equal(next == 2 ? "Level" : "MainMenu", Scene);
		}
	}

	[Fact]
	public void MenuCamera_PlaysOnce_PlayButtonAfterShowButtonStartsTheRace()
	{
		GameObject cam = Go("MenuCamera", typeof(Animation));
		TestStarter starter = cam.AddComponent<TestStarter>();
		starter.Play = new GUIStyle();
		starter.MenuCar = Go("MenuCar");
		starter.Car = Panel("Car");
		starter.Cam = Panel("Cam");
		starter.MobileControl = Panel("MobileControl");
		starter.GameComplete = Panel("GameComplete");
		starter.GameManager = Panel("GameManager");
		MainMenuCamAnimation_Caller caller = Go("Caller").AddComponent<MainMenuCamAnimation_Caller>();
		caller.Cam = cam;
		Host.Frame();
		caller.Call_CamAnimation();
		// Call_CamAnimation starts the camera's animation once, without looping.
		Assert.True(cam.animation.isPlaying);
		Assert.Equal(WrapMode.Once, cam.animation.wrapMode);
		// Before ShowButton the play spot does nothing; after it, the same click activates the
		// race objects and hides the menu car and camera.
		Host.Click(1000, 650);
		Host.Frame();
		Assert.False(starter.Car.activeSelf);
		starter.ShowButton();
		Host.Click(1000, 650);
		Host.Frame();
		Assert.True(new[] { starter.Car, starter.Cam, starter.MobileControl, starter.GameComplete, starter.GameManager }.All(g => g.activeSelf));
		Assert.False(starter.MenuCar.activeSelf || cam.activeSelf);
	}

	[Fact]
	public void RaceControls_PauseResumeMenuGearAndHeldBoost()
	{
		GameObject cam = Tagged(Go("Main Camera", typeof(AudioListener)), "MainCamera");
		GameObject car = Tagged(Go("Car1", typeof(Rigidbody), typeof(CarControllerV2), typeof(CarBooster)), "Player");
		car.GetComponent<CarBooster>().Speed = 40;
		GameObject gas = Go("GasPedal", typeof(GUITexture));
		Go("HandBrake", typeof(GUITexture));
		GameObject controls = Panel("Controls", typeof(MotionBlur));
		CarControl_GUI carControl = controls.AddComponent<CarControl_GUI>();
		carControl.Car = car;
		Pause pause = controls.AddComponent<Pause>();
		pause.enabled = false;
		PauseUI hud = controls.AddComponent<PauseUI>();
		hud.CarControlGUI = Skin();
		controls.SetActive(true);
		Host.Frame();
		// The Main Camera's listener starts on; a pause turns it off only a frame after the pause
		// click, and resuming turns it back on.
		Assert.True(cam.GetComponent<AudioListener>().enabled);
		// The click at (1190, 50) pauses: time stops, Pause takes over from CarControl_GUI, and
		// the car controller and gas pedal are disabled; (680, 390) reverses all of it.
		Host.Click(1190, 50);
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(pause.enabled && !carControl.enabled);
		Assert.False(car.GetComponent<CarControllerV2>().enabled || gas.guiTexture.enabled);
		Host.Frame();
		Assert.False(cam.GetComponent<AudioListener>().enabled);
		Host.Click(680, 390);
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.True(!pause.enabled && carControl.enabled);
		Assert.True(car.GetComponent<CarControllerV2>().enabled && gas.guiTexture.enabled);
		Assert.True(cam.GetComponent<AudioListener>().enabled);
		Host.Click(1190, 50);
		Host.Frame();
		Assert.False(cam.GetComponent<AudioListener>().enabled);
		Host.Click(680, 390);
		Host.Frame();
		// Each click at (110, 590) flips the gear, first away from Forward and then back.
		Host.Click(110, 590);
		Host.Frame();
		Assert.False(hud.Forward);
		Host.Click(110, 590);
		Host.Frame();
		Assert.True(hud.Forward);
		// Holding the boost spot for two frames sets the car's forward velocity to the booster's
		// Speed of 40 and turns motion blur on; two frames after release the blur is off.
		Host.Hold(1155, 395);
		Host.Frame();
		Host.Frame();
		Assert.Equal(40, car.rigidbody.velocity.z);
		Assert.True(controls.GetComponent<MotionBlur>().enabled);
		Host.Release();
		Host.Frame();
		Host.Frame();
		Assert.False(controls.GetComponent<MotionBlur>().enabled);
		Host.Click(1190, 50);
		Host.Frame();
		// From the pause menu, (530, 530) loads the main menu and sets the time scale back to 1.
		Host.Click(530, 530);
		Host.Frame();
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(530, "MainMenu")]
	[InlineData(810, "Level")]
	public void GameFailed_MainMenuAndRestartLoadWithTimeRestored(float x, string scene)
	{
		Host.Open("Level");
		GameObject cam = Tagged(Go("Main Camera", typeof(AudioListener)), "MainCamera");
		Go("Failed").AddComponent<Game_Failed>();
		Time.timeScale = 0;
		Host.Frame();
		Assert.False(cam.GetComponent<AudioListener>().enabled);
		Host.Click(x, 530);
		Host.Frame();
		// Host.Open put Level first in the load list, so the click adds the second entry: 530 goes
		// to MainMenu and 810 reloads Level.
		Assert.Equal(new[] { "Level", scene }, Host.Loads);
		Assert.Equal(1, Time.timeScale);
	}

	// Sound is on while nothing or 0 is saved; only then do AudioOnOff and the helicopter play.
	[Theory]
	[InlineData(-1, true)]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void Sound_OnUntilSetTo1_GatesAudioOnOffAndHelicopter(int saved, bool on)
	{
		// -1 skips setSound to leave the flag unsaved.
		if (saved >= 0) Constants.setSound(saved);
		AudioOnOff jingle = Go("Jingle", typeof(AudioSource)).AddComponent<AudioOnOff>();
		HeliController heli = Go("Heli", typeof(AudioSource)).AddComponent<HeliController>();
		heli.hose = Go("Hose").AddComponent<HoseController>();
		heli.hose.emiiters = new ParticleEmitter[0];
		heli.arrow = Go("Arrow").transform;
		heli.target = Go("Target");
		Host.Frame();
		Assert.Equal(on, Constants.isSoundOn());
		Assert.Equal(on, jingle.audio.isPlaying);
		Assert.Equal(on, heli.audio.isPlaying);
	}

	[Fact]
	public void CamTest_KeepsTheCameraAspect()
	{
		CamTest test = Go("Camera", typeof(Camera)).AddComponent<CamTest>();
		test.val = 1.5f;
		Host.Frame();
		Assert.Equal(1.5f, test.camera.aspect);
		// CamTest puts val back into the aspect on the next frame, undoing the change to 2.
		test.camera.aspect = 2;
		Host.Frame();
		Assert.Equal(1.5f, test.camera.aspect);
	}
}
